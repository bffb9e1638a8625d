using System;
using System.Linq;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    public class RegionDataIndicatorBehavior : DataIndicatorBehavior
    {
        /// <summary>
        /// Shared instance, hiding the base Default when reached through this type.
        /// </summary>
        public static RegionDataIndicatorBehavior Default = new RegionDataIndicatorBehavior();
        /// <summary>
        /// Fills the region between the indicator's two sources bar by bar over the visible bars, with the brush of
        /// its drawing properties; bars where a source has no value are left open.
        /// </summary>
        public override void Paint(DataChart data, ChartPanel pnl, PaintEventArgs e)
        {
            var region = data as RegionDataIndicator;
            var brush = data.GetTag<TagDrawingProperties>()?.BackColor;
            if (region?.Source == null || region.Source2 == null || brush == null || pnl.master == null)
                return;
            ProjectionX px = pnl.master.Projection;
            int first = Math.Max(1, (int)Math.Floor(px.StartViewCol));
            int last = (int)Math.Ceiling(px.StartViewCol + px.ShowCols);
            for (int c = first; c <= last; c++)
            {
                var border = region.GetPoints(region.Source, pnl, false, c - 1, c);
                var border2 = region.GetPoints(region.Source2, pnl, true, c - 1, c);
                if (border != null && border2 != null)
                    e.Graphics.FillPolygon(brush, border.Concat(border2).ToArray());
            }
        }
    }
}
