/*
 * Declares a DRASALIA Tag subclass whose single constructor takes the ChartPriceMarker it is
 * created for.
 */
using DRASALIA;
using DRASALIA.Tags;

#nullable disable
namespace ChartPriceMarkerTags
{
  internal class ChartPriceMarkerTag : Tag
  {
    public ChartPriceMarkerTag(ChartPriceMarker marker)
    {
    }
  }
}
