/*
 * Four bar market-time modes with explicit values 0 to 3; Default is 0.
 */
namespace ValbeZa.Plugins.TimeFrames
{
    public enum BarMarketTimeMode
    {
        Default = 0,
        IncludeNonMarketTime = 1,
        BeforeBegin = 2,
        AfterEnd = 3,
    }
}
