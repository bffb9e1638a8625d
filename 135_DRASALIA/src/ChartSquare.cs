using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A filled square centred on a chart point, in the fill of its drawing properties tag (else its pen's colour).
    /// </summary>
    public class ChartSquare : ChartDrawingOne
    {
        public ChartSquare() : base(false)
        {
        }

        public ChartSquare(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartSquare(DateTime x, double y) : base(x, y)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            int x = Geometry.GetXByDate(pnl.master, X), y = Geometry.GetYByPrice(pnl, Y);
            e.Graphics.FillRectangle(Fill ?? new SolidBrush(Pen.Color), x - Shift / 2, y - Shift / 2, Shift, Shift);
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }
    }
}
