using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A triangle between three chart points, outlined in the pen of its drawing properties tag and filled with
    /// its fill.
    /// </summary>
    public class ChartTriangle : Chart3PDrawing
    {
        public ChartTriangle()
        {
        }

        public ChartTriangle(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartTriangle(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3) : base(x1, y1, x2, y2, x3, y3)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            PerformMouseAction(pnl, 0, 0);
            Point[] corners = { new Point(_x1, _y1), new Point(_x2, _y2), new Point(_x3, _y3) };
            if (Fill != null)
                e.Graphics.FillPolygon(Fill, corners);
            e.Graphics.DrawPolygon(Pen, corners);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, Pen, corners[0], corners[1], corners[2]);
        }

        /// <summary>
        /// Hit on a side, or inside when filled.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            PerformMouseAction(dpnl, x, y);
            return MoveTest(dpnl, x, y, mop, IsMouseNearTriangle(x, y, _x1, _y1, _x2, _y2, _x3, _y3, false)
                || Fill != null && Geometry.IsPointInsideTriangle(x, y, _x1, _y1, _x2, _y2, _x3, _y3));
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
