using System.Drawing;
using DRASALIA.Tags;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The text appearance of the chart's trade tags (TagStyleCatalog.ContrastTextAppearance): text that stands out
    /// against the chart's background.
    /// </summary>
    internal sealed class TagChartContrastTextAppearance : TagTextAppearance
    {
        public TagChartContrastTextAppearance(Font font) : base(font)
        {
        }
    }
}
