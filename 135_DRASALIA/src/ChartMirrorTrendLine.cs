using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// A trend line and its mirror image: the line from the first point at the opposite slope, as far in time.
    /// </summary>
    public class ChartMirrorTrendLine : ChartTrendLine
    {
        public ChartMirrorTrendLine()
        {
        }

        public ChartMirrorTrendLine(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartMirrorTrendLine(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
        {
        }

        /// <summary>
        /// The mirrored second point: as far from the first point's price as the second, on the other side.
        /// </summary>
        protected PointF Mirror(ChartPanel pnl) => new PointF(P2(pnl).X, (float)Geometry.GetDoubleYByPrice(pnl, 2 * Y1 - Y2));

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            base.Paint(pnl, e);
            if (IsVisible)
                e.Graphics.DrawLine(LinePen, P1(pnl), Mirror(pnl));
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (base.MouseTest(spnl, dpnl, x, y, mop))
                return true;
            if (dpnl == null || !IsVisible || IsDrawingMode)
                return false;
            PointF p1 = P1(dpnl), m = Mirror(dpnl);
            return IsMouseNearLine(x, y, (int)p1.X, p1.Y, (int)m.X, m.Y, false);
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y2, 2 * Y1 - Y2), X2, Math.Max(Y2, 2 * Y1 - Y2));
        }
    }
}
