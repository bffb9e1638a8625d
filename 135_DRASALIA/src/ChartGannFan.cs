namespace DRASALIA
{
	public partial class ChartGannFan : ChartDrawing
	{
		/// <summary>
		/// Fan line slopes as price-to-time ratios around the 1:1 line; each value below 1 has its
		/// reciprocal above it, e.g. 0.25 and 4, so the fan is symmetric. 0.3333 is a rounded 1/3.
		/// </summary>
		private static readonly double[] DIVISIONS = new double[] { 0.125, 0.25, 0.3333, 0.5, 1d, 2d, 3d, 4d, 8d };

		private Tags.TagDrawingProperties drawingParameterTag;

		private ChartGannFan.DrawingPosition position_;

		/// <summary>
		/// Pixel offsets used while dragging, kept in step with deltaY_.
		/// </summary>
		private int deltaX_;

		private int deltaY_;

		/// <summary>
		/// Bar index range the fan spans; fromIndex_ pairs with toIndex_.
		/// </summary>
		private int fromIndex_;

		private int toIndex_;

		public ChartGannFan()
		{
		}

		public ChartGannFan(bool isDrawingMode)
		{
		}

		/// <summary>
		/// Anchor points in chart coordinates: time on the x axis, price on the y axis.
		/// </summary>
		public ChartGannFan(System.DateTime x1, double y1, System.DateTime x2, double y2)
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

		protected void PerformMouseAction(ChartPanel dpnl, int x, int y)
		{
		}

		public override void OnSelect(bool selected, ChartPanel pnl)
		{
		}

		public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		public override Tags.Tag PropertiesTag
		{
			get
			{ 
				return null;
			}
		}

		public override System.Drawing.Rectangle GetDrawingSize(ChartPanel panel)
		{
			return default(System.Drawing.Rectangle);
		}
	}
}
