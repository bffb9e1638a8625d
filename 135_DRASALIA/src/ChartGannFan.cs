/*
 * A Gann fan drawn from two chart points. The pixel offset from the first point to the second sets
 * a base slope. Nine lines leave the first point at that slope times each factor in DIVISIONS and
 * run to the plot edge. Paint and MouseTest both recompute the offsets first, so the fan follows
 * scrolling and scaling, and a click near any line counts as a hit for moving the drawing.
 */
using System;

namespace DRASALIA
{
	public partial class ChartGannFan : ChartDrawing
	{
		/// <summary>
		/// Multipliers of the base slope, from one eighth to eight; factor 1 gives the line through
		/// the second point.
		/// </summary>
		private static readonly double[] DIVISIONS = new double[] { 0.125, 0.25, 0.3333, 0.5, 1d, 2d, 3d, 4d, 8d };

		private Tags.TagDrawingProperties drawingParameterTag;

		private ChartGannFan.DrawingPosition position_;

		private int deltaX_;

		private int deltaY_;

		private int fromIndex_;

		private int toIndex_;

		public ChartGannFan()
		{
		}

		public ChartGannFan(bool isDrawingMode)
		: base(isDrawingMode)
		{
		}

		public ChartGannFan(System.DateTime x1, double y1, System.DateTime x2, double y2)
		: base(x1, y1, x2, y2)
		{
		}

		protected override void OnTagAdded(Tags.Tag tag)
		{
			if (tag is DRASALIA.Tags.TagDrawingProperties p)
				drawingParameterTag = p;
		}

		public override void Paint(ChartPanel pnl, System.Windows.Forms.PaintEventArgs e)
		{
			if (!IsVisible)
				return;
			// Refreshes deltaX_ and deltaY_ for the current view before the lines are placed.
			PerformMouseAction(pnl, 0, 0);
			// A fully transparent tag pen is passed over for the default blue pen.
			var pen = drawingParameterTag?.Pen != null && drawingParameterTag.Pen.Color.A > 0 ? drawingParameterTag.Pen : DRASALIA.Tags.TagDrawingProperties.DefaultDrawingBluePen ?? System.Drawing.Pens.Blue;
			System.Drawing.PointF origin = Origin(pnl);
			foreach (System.Drawing.PointF end in FanEnds(pnl))
				e.Graphics.DrawLine(pen, origin, end);
			if (ShouldDrawSelection(pnl.master, this))
				DrawSelection(e.Graphics, pen, origin, new System.Drawing.PointF(origin.X + deltaX_, origin.Y + deltaY_));
		}

		System.Drawing.PointF Origin(ChartPanel pnl)
		{
			return new System.Drawing.PointF((float)Geometry.GetDoubleXByDate(pnl.master, X1), (float)Geometry.GetDoubleYByPrice(pnl, Y1));
		}

		/// <summary>
		/// Each fan line leaves the first point with the slope of the two points times a division,
		/// and runs on to the right edge of the plot (to the left when the second point lies left).
		/// </summary>
		System.Collections.Generic.IEnumerable<System.Drawing.PointF> FanEnds(ChartPanel pnl)
		{
			System.Drawing.PointF o = Origin(pnl);
			// With both points at the same x the slope is undefined, so no lines are drawn.
			if (deltaX_ == 0)
				yield break;
			float edge = deltaX_ > 0 ? pnl.master.ViewWidth - pnl.master.RightMargin : pnl.master.LeftMargin;
			foreach (double d in DIVISIONS)
				yield return new System.Drawing.PointF(edge, (float)(o.Y + (double)deltaY_ / deltaX_ * d * (edge - o.X)));
		}

		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			if (dpnl == null || !IsVisible)
				return false;
			if (IsDrawingMode)
				return DrawingTest(dpnl, x, y, mop);
			PerformMouseAction(dpnl, x, y);
			System.Drawing.PointF o = Origin(dpnl);
			foreach (System.Drawing.PointF end in FanEnds(dpnl))
				if (IsMouseNearLine(x, y, (int)o.X, o.Y, (int)end.X, end.Y, false))
					return MoveTest(dpnl, x, y, mop, true);
			return MoveTest(dpnl, x, y, mop, false);
		}

		protected void PerformMouseAction(ChartPanel dpnl, int x, int y)
		{
			// The offsets from the first to the second point, in pixels, give the fan's slope.
			System.Drawing.PointF o = Origin(dpnl);
			deltaX_ = (int)Math.Round(Geometry.GetDoubleXByDate(dpnl.master, X2) - o.X);
			deltaY_ = (int)Math.Round(Geometry.GetDoubleYByPrice(dpnl, Y2) - o.Y);
			// Screen y grows downward, so a zero or negative deltaY_ means the second point is at
			// or above the first; ties go to Up and to Right.
			position_ = deltaY_ <= 0 ? (deltaX_ >= 0 ? DrawingPosition.UpRight : DrawingPosition.UpLeft) : (deltaX_ >= 0 ? DrawingPosition.DownRight : DrawingPosition.DownLeft);
		}

		public override void OnSelect(bool selected, ChartPanel pnl)
		{
			pnl?.Invalidate();
		}

		public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			// For scaling the fan gives no bounds, so it does not stretch the price axis.
			return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
		}

		public override Tags.Tag PropertiesTag
		{
			get
			{ 
				return drawingParameterTag;
			}
		}

		public override System.Drawing.Rectangle GetDrawingSize(ChartPanel panel)
		{
			return default(System.Drawing.Rectangle);
		}
	}
}
