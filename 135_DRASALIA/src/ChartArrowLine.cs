using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// A trend line with an arrow head at its second point.
    /// </summary>
    public class ChartArrowLine : ChartTrendLine
    {
        public ChartArrowLine()
        {
        }

        public ChartArrowLine(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartArrowLine(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
        {
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            PointF p1 = P1(pnl), p2 = P2(pnl);
            using (var pen = (Pen)LinePen.Clone())
            {
                pen.CustomEndCap = new AdjustableArrowCap(4, 5);
                e.Graphics.DrawLine(pen, p1, p2);
            }
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, LinePen, p1, p2);
        }
    }
}
