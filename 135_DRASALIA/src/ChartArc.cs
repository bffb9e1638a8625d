using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// An arc from the first chart point over the second: half of the ellipse centred at the second point's time
    /// on the first point's row, through both points (the upper half when the second point stands above the
    /// first, else the lower), in the pen of its drawing properties tag.
    /// </summary>
    public class ChartArc : ChartDrawing
    {
        private int _x1, _y1, _x2, _y2;

        public ChartArc()
        {
        }

        public ChartArc(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartArc(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        private void Set(ChartPanel pnl)
        {
            _x1 = Geometry.GetXByDate(pnl.master, X1);
            _y1 = Geometry.GetYByPrice(pnl, Y1);
            _x2 = Geometry.GetXByDate(pnl.master, X2);
            _y2 = Geometry.GetYByPrice(pnl, Y2);
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            Set(pnl);
            var r = new Rectangle(_x2 - Math.Abs(_x2 - _x1), _y1 - Math.Abs(_y2 - _y1), 2 * Math.Abs(_x2 - _x1), 2 * Math.Abs(_y2 - _y1));
            if (r.Width > 0 && r.Height > 0)
                e.Graphics.DrawArc(Pen, r, _y2 <= _y1 ? 180 : 0, 180);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, Pen, new PointF(_x1, _y1), new PointF(_x2, _y2));
        }

        /// <summary>
        /// Hit on the arc: the point's normalised distance from the centre is close to 1, on the arc's side.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            Set(dpnl);
            double a = Math.Abs(_x2 - _x1), b = Math.Abs(_y2 - _y1);
            if (a < 1 || b < 1 || (y - _y1) * (_y2 - _y1) < 0)
                return false;
            double dx = (x - _x2) / a, dy = (y - _y1) / b;
            return MoveTest(dpnl, x, y, mop, Math.Abs(Math.Sqrt(dx * dx + dy * dy) - 1) * Math.Min(a, b) <= Geometry.Deviation);
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
        }
    }
}
