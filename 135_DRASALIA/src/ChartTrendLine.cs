using System;
using System.Drawing;
using System.Windows.Forms;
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
            e.Graphics.DrawLine(LinePen, p1, p2);
            PaintEnds(e.Graphics, p1, p2);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, LinePen, p1, p2);
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            PointF p1 = P1(dpnl), p2 = P2(dpnl);
            return IsMouseNearLine(x, y, (int)p1.X, p1.Y, (int)p2.X, p2.Y, dpnl.master.SelectedObject == this);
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
