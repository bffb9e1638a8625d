using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A filled dot at a chart point (time and price), in the fill of its drawing properties tag (else its pen's
    /// colour).
    /// </summary>
    public class ChartDot : ChartDrawingOne
    {
        public ChartDot() : base(false)
        {
        }

        public ChartDot(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartDot(DateTime x, double y) : base(x, y)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        protected Brush ShapeBrush => Fill ?? new SolidBrush(Pen.Color);

        protected Point Center(ChartPanel pnl) => new Point(Geometry.GetXByDate(pnl.master, X), Geometry.GetYByPrice(pnl, Y));

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            Point c = Center(pnl);
            e.Graphics.FillEllipse(ShapeBrush, c.X - Shift / 2, c.Y - Shift / 2, Shift, Shift);
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }
    }
}
