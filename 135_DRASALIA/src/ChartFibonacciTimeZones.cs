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
		/// The levels and how they are shown, when a Fibonacci tag gives them (the zones themselves stand at the
		/// Fibonacci numbers).
		/// </summary>
		public Tags.FibonacciTag.DisplayOptions DisplayOptions => fibonacciTag?.Options ?? DRASALIA.Tags.FibonacciTag.DisplayOptions.None;
		public Tags.FibonacciTag.TextPosition TextPosition => fibonacciTag?.PositionOfText ?? DRASALIA.Tags.FibonacciTag.TextPosition.None;
		public System.Collections.Generic.List<FibonacciNumber> Numbers => fibonacciTag?.Numbers ?? new System.Collections.Generic.List<FibonacciNumber>();

		/// <summary>
		/// Controls whether zone labels are painted beside the lines.
		/// </summary>
		public bool ShowText;

		public ChartFibonacciTimeZones()
		{
		}

		public ChartFibonacciTimeZones(bool isDrawingMode) : base(isDrawingMode)
		{
		}

		public ChartFibonacciTimeZones(System.DateTime x1, double y1, System.DateTime x2, double y2) : base(x1, y1, x2, y2)
		{
		}

		protected override void OnTagAdded(Tags.Tag tag)
		{
			base.OnTagAdded(tag);
			if (tag is Tags.FibonacciTag)
				fibonacciTag = (Tags.FibonacciTag)tag;
		}

		/// <summary>
		/// The zones: from the first point's time, a line at each Fibonacci number (0, 1, 2, 3, 5, 8 ...) of the
		/// distance between the two points' times, up to the plot's right edge.
		/// </summary>
		private System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, int>> Zones(ChartPanel pnl)
		{
			SyncProjectionPoints(pnl);
			int unit = _x2 - _x1, edge = pnl.master.ViewWidth - pnl.master.RightMargin;
			if (unit == 0)
				yield break;
			// 0, 1, 2, 3, 5, 8 ...: each the sum of the two before it (the second 1 of the sequence left out).
			for (int a = 0, b = 1; a < 10000; )
			{
				int x = _x1 + a * unit;
				if (x < pnl.master.LeftMargin || x > edge)
					yield break;
				yield return new System.Collections.Generic.KeyValuePair<int, int>(a, x);
				int next = a == 0 ? 1 : b;
				b = a == 0 ? 2 : a + b;
				a = next;
			}
		}

		public override void Paint(ChartPanel pnl, System.Windows.Forms.PaintEventArgs e)
		{
			if (!IsVisible)
				return;
			int top = pnl.AbsoluteTop, bottom = pnl.AbsoluteTop + pnl.AbsoluteHeight;
			foreach (var zone in Zones(pnl))
			{
				e.Graphics.DrawLine(RectanglePen, zone.Value, top, zone.Value, bottom);
				if (ShowText)
					using (var brush = new System.Drawing.SolidBrush(RectanglePen.Color))
						e.Graphics.DrawString(zone.Key.ToString(), Fonts.ChartLabelsFont, brush, zone.Value + 2, top + 2);
			}
			if (ShouldDrawSelection(pnl.master, this))
				DrawSelection(e.Graphics, RectanglePen, new System.Drawing.PointF(_x1, _y1), new System.Drawing.PointF(_x2, _y2));
		}

		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			if (dpnl == null || !IsVisible)
				return false;
			if (IsDrawingMode)
				return DrawingTest(dpnl, x, y, mop);
			foreach (var zone in Zones(dpnl))
				if (System.Math.Abs(x - zone.Value) <= Geometry.Deviation)
					return MoveTest(dpnl, x, y, mop, true);
			return MoveTest(dpnl, x, y, mop, false);
		}

		public override Tags.Tag PropertiesTag
		{
			get
			{ 
				return base.PropertiesTag;
			}
		}
	}
}
