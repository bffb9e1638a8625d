/*
 * Where a datafeed brand is drawn, stored in a byte: on the status bar or on a chart.
 */
namespace ValbeZa.Plugins.Datafeeds
{
    public enum BrandLocation : byte{
        StatusBarLogo,
        ChartCenterWatermark,
        ChartBottomCenterLogo,
    }
}
