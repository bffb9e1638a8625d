  using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Bloomberg.Helper
{
    /// <summary>
    /// One request type that holds bars, ticks or ask/bid history so a single callback path can
    /// serve all three.
    /// </summary>
    public class UniversalHistoryRequest : HistoryDataRequest
    {
        internal AskBidHistoryData AskBidData { get; }
        internal DatafeedTicksData TicksData { get; }

        /// <summary>
        /// Nullable, so a request may leave either end of its time range open.
        /// </summary>
        internal DateTime? StartTime { get; }
        internal DateTime? EndTime { get; }

        /// <summary>
        /// Execute the request's callback method.
        /// </summary>
        /// <param name="datafeed">Datafeed providing the data</param>
        /// <param name="eIds">The e ids.</param>
        public void FireCallback(IDatafeedHistory datafeed, Object eIds)
        {
        }
    }
}
