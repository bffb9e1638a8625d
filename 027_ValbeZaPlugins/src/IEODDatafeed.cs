namespace ValbeZa.Plugins
{
    /// <summary>
    /// A datafeed of end-of-day data; SupportsHistoricalData tells whether it serves history.
    /// </summary>
    public interface IEODDatafeed : IDatafeed
    {
        bool SupportsHistoricalData { get; }
    }
}
