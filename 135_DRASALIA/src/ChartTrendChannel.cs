using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A trend channel: the line through the first two points and its parallel through the third, in the pen of
    /// its drawing properties tag.
    /// </summary>
    public class ChartTrendChannel : Chart3PDrawing
    {
        public ChartTrendChannel()
        {
        }

        public ChartTrendChannel(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartTrendChannel(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3) : base(x1, y1, x2, y2, x3, y3)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        /// <summary>
        /// The parallel: the trend line moved by the third point's distance from the first.
        /// </summary>
        private void Parallel(out Point p1, out Point p2)
        {
            int dx = _x3 - _x1, dy = _y3 - _y1;
            if (_x2 != _x1)
            {
                // Through the third point, at the trend line's slope.
                dy = _y3 - (_y1 + (_y2 - _y1) * (_x3 - _x1) / (_x2 - _x1));
                dx = 0;
            }
            p1 = new Point(_x1 + dx, _y1 + dy);
            p2 = new Point(_x2 + dx, _y2 + dy);
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            PerformMouseAction(pnl, 0, 0);
            Parallel(out Point p1, out Point p2);
            e.Graphics.DrawLine(Pen, _x1, _y1, _x2, _y2);
            e.Graphics.DrawLine(Pen, p1, p2);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, Pen, new Point(_x1, _y1), new Point(_x2, _y2), new Point(_x3, _y3));
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            PerformMouseAction(dpnl, x, y);
            Parallel(out Point p1, out Point p2);
            return MoveTest(dpnl, x, y, mop, IsMouseNearLine(x, y, _x1, _y1, _x2, _y2, false) || IsMouseNearLine(x, y, p1.X, p1.Y, p2.X, p2.Y, false));
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Math.Min(Y2, Y3)), X2, Math.Max(Y1, Math.Max(Y2, Y3)));
        }
    }
}
