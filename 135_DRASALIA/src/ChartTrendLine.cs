using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A straight line between two chart points (time and price); the base of the ray and the
    /// ruler. Drawn with the pen of its drawing properties tag.
    /// </summary>
    public class ChartTrendLine : ChartLine
    {
        public ChartTrendLine()
        {
        }

        public ChartTrendLine(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartTrendLine(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
        {
        }

        /// <summary>
        /// A line from the first of the points to the second.
        /// </summary>
        public ChartTrendLine(ProjectionPoint[] points) : this(points[0].Time, points[0].Price, points[1].Time, points[1].Price)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        protected Pen LinePen => PropertiesTag is TagDrawingProperties p && p.Pen != null && p.Pen.Color.A > 0 ? p.Pen : TagDrawingProperties.DefaultDrawingBluePen ?? Pens.Blue;

        protected PointF P1(ChartPanel pnl) => new PointF((float)Geometry.GetDoubleXByDate(pnl.master, X1), (float)Geometry.GetDoubleYByPrice(pnl, Y1));
        protected PointF P2(ChartPanel pnl) => new PointF((float)Geometry.GetDoubleXByDate(pnl.master, X2), (float)Geometry.GetDoubleYByPrice(pnl, Y2));

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            PointF p1 = P1(pnl), p2 = P2(pnl);
            if (!ExtendXBegin && !ExtendXEnd)
                e.Graphics.DrawLine(LinePen, p1, p2);
            else if (Extended(pnl, p1, p2, out PointF begin, out PointF end))
                e.Graphics.DrawLine(LinePen, begin, end);
            PaintEnds(e.Graphics, p1, p2);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, LinePen, p1, p2);
        }

        /// <summary>
        /// The line carried on past its first (second) point to the canvas's edge when extended at its begin (end),
        /// clipped to the canvas; false when it misses the canvas.
        /// </summary>
        private bool Extended(ChartPanel pnl, PointF p1, PointF p2, out PointF begin, out PointF end)
        {
            RectangleF canvas = new RectangleF(pnl.master.LeftMargin, pnl.AbsoluteTop, pnl.Width, pnl.AbsoluteHeight);
            float dx = p2.X - p1.X, dy = p2.Y - p1.Y, reach = (canvas.Width + canvas.Height) / Math.Max(1, Math.Max(Math.Abs(dx), Math.Abs(dy))) + 1;
            PointF a = ExtendXBegin ? new PointF(p2.X - dx * reach, p2.Y - dy * reach) : p1;
            PointF b = ExtendXEnd ? new PointF(p1.X + dx * reach, p1.Y + dy * reach) : p2;
            return canvas.CohenSutherlandClipLine(a, b, out begin, out end);
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            PointF p1 = P1(dpnl), p2 = P2(dpnl);
            return MoveTest(dpnl, x, y, mop, IsMouseNearLine(x, y, (int)p1.X, p1.Y, (int)p2.X, p2.Y, dpnl.master.SelectedObject == this));
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            // A line does not stretch the panel's price scale.
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
        }
    }
}
