using System;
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
    internal class RegionBorderPanelObject : IChartPanelObject
    {
        private readonly IRegionBorder _border1;
        private readonly IRegionBorder _border2;

        public Pen Pen;
        public Brush Fill;

        public RegionBorderPanelObject(IRegionBorder border1, IRegionBorder border2)
        {
            _border1 = border1;
            _border2 = border2;
        }

        public Type ObjectType => GetType();

        private static IEnumerable<PointF> Points(ChartPanel pnl, IRegionBorder border)
        {
            for (int i = 0; border != null && i < border.Count; i++)
                yield return new PointF((float)Geometry.GetDoubleXByDate(pnl.master, border.GetDT(i)), (float)Geometry.GetDoubleYByPrice(pnl, border.GetY(i)));
        }

        /// <summary>
        /// Along the first border, and back along the second.
        /// </summary>
        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            PointF[] outline = Points(pnl, _border1).Concat(Points(pnl, _border2).Reverse()).ToArray();
            if (outline.Length < 3)
                return;
            if (Fill != null)
                e.Graphics.FillPolygon(Fill, outline);
            if (Pen != null)
                e.Graphics.DrawPolygon(Pen, outline);
        }

        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        public void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public void Sync(IChartPanelObject sourceObject)
        {
        }
    }
}
