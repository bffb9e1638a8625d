namespace DRASALIA
{
	/// <summary>
	/// Time zones drawn as vertical lines inside the rectangle the base class defines.
	/// </summary>
	public class ChartFibonacciTimeZones : ChartRectangle
	{
		/// <summary>
		/// One labelled line per zone, rebuilt from the settings tag.
		/// </summary>
		private System.Collections.Generic.List<LineWithText> list_;

		private DrawingLine line_;

		/// <summary>
		/// Settings that decide which zones are drawn.
		/// </summary>
		private Tags.FibonacciTag fibonacciTag;

		/// <summary>
		/// Controls whether zone labels are painted beside the lines.
		/// </summary>
		public bool ShowText;

		public ChartFibonacciTimeZones()
		{
		}

		public ChartFibonacciTimeZones(bool isDrawingMode)
		{
		}

		public ChartFibonacciTimeZones(System.DateTime x1, double y1, System.DateTime x2, double y2)
		{
		}

		protected override void OnTagAdded(Tags.Tag tag)
		{
		}

		public override void Paint(ChartPanel pnl, System.Windows.Forms.PaintEventArgs e)
		{
		}

		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return true;
		}

		public override Tags.Tag PropertiesTag
		{
			get
			{ 
				return null;
			}
		}
	}
}
