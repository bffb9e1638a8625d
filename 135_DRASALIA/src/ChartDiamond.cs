using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A filled diamond (a square standing on its corner) centred on a chart point, in the fill of its drawing
    /// properties tag (else its pen's colour).
    /// </summary>
    public class ChartDiamond : ChartDrawingOne
    {
        public ChartDiamond() : base(false)
        {
        }

        public ChartDiamond(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartDiamond(DateTime x, double y) : base(x, y)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            int x = Geometry.GetXByDate(pnl.master, X), y = Geometry.GetYByPrice(pnl, Y), r = Shift / 2 + 1;
            e.Graphics.FillPolygon(Fill ?? new SolidBrush(Pen.Color), new[] { new Point(x, y - r), new Point(x + r, y), new Point(x, y + r), new Point(x - r, y) });
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }
    }
}
