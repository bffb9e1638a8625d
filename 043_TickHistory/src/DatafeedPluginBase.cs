/// <summary>
/// The base of the ForexConnect datafeed's per-request holders (the tick-history callback's).
/// </summary>
internal abstract class DatafeedPluginBase
{
}
