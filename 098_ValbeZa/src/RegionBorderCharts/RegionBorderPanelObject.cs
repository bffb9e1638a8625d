using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA;
using ValbeZa.Plugins;

namespace RegionBorderCharts
{
    /// <summary>
    /// The area between two borders (each a line of prices at times), filled with the area colour and outlined
    /// with the pen, as IChart.AddDrawingRegion puts it on the chart.
    /// </summary>
    internal class RegionBorderPanelObject : ChartCustomPaintObject
    {
        public RegionBorderPanelObject(IRegionBorder border1, IRegionBorder border2, Pen pen, Brush fill)
            : base((pnl, e) => Paint(pnl, e, border1, border2, pen, fill))
        {
        }

        private static IEnumerable<PointF> Points(ChartPanel pnl, IRegionBorder border)
        {
            for (int i = 0; border != null && i < border.Count; i++)
                yield return new PointF((float)Geometry.GetDoubleXByDate(pnl.master, border.GetDT(i)), (float)Geometry.GetDoubleYByPrice(pnl, border.GetY(i)));
        }

        /// <summary>
        /// Along the first border, and back along the second.
        /// </summary>
        private static void Paint(ChartPanel pnl, PaintEventArgs e, IRegionBorder border1, IRegionBorder border2, Pen pen, Brush fill)
        {
            PointF[] outline = Points(pnl, border1).Concat(Points(pnl, border2).Reverse()).ToArray();
            if (outline.Length < 3)
                return;
            if (fill != null)
                e.Graphics.FillPolygon(fill, outline);
            if (pen != null)
                e.Graphics.DrawPolygon(pen, outline);
        }
    }
}
