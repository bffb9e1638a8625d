/*
 * Holds a region drawing's Pen and Color on a DrawObjectBase<RegionBorderPanelObject> and reports
 * DrawType.Region. It declares no coordinates and no ToString override.
 */
using RegionBorderCharts;
using ValbeZa.Plugins;
using DrawingBase;
using System.Drawing;

namespace Charting.Regions
{
    internal class RegionDrawObject : DrawObjectBase<RegionBorderPanelObject>, IRegion, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.Region; }
        }

        public Pen Pen { get; set; }

        public Color Color { get; set; }
    }
}
