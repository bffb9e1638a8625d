namespace ValbeZa.RalvoZa.Helper.dxFeed
{
    /// <summary>
    /// Stored as a byte; Undefined is the last value, so the default value of a Side field is Buy
    /// rather than Undefined.
    /// </summary>
    internal enum Side : byte
    { Buy, Sell, Undefined }
}

namespace ValbeZa.RalvoZa.Impl
{
    /// <summary>
    /// This enum defines event types that are supported by the plugin.
    /// </summary>
    internal enum dxFeedEventType
    {
        Quote,
        Order,
        SpreadOrder,
        TimeAndSale,

        /// <summary>
        /// Candle contains all information about a single candlestick displayed on a chart.
        /// </summary>
        Candle,
    }
}
