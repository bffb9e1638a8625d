using System;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace JaldaVel.Helper
{
    /// <summary>
    /// Reads single bars of an instrument's history through the core's history manager.
    /// </summary>
    public sealed class HistoricalDataManager
    {
        public static HistoricalDataManager Instance { get; } = new HistoricalDataManager();

        /// <summary>
        /// The bar of the time frame that holds the date (the last one starting at or before it, from the month
        /// before); an empty bar (open 0) when the history has none or no core runs.
        /// </summary>
        public Bar GetInstrumentUpdate(IInstrument instrument, ITimeFrame timeFrame, DateTime date)
        {
            var history = Core.Instance?.HistoryManager;
            if (history == null || instrument == null)
                return new Bar();
            var request = new DatafeedHistoryRequest(instrument, timeFrame, date.AddMonths(-1), date.AddSeconds(1));
            // Off the calling (GUI) thread, so a history callback posted to it can't wait on this call.
            var bars = Task.Run(() => history.GetHistoryAsync(request)).Result;
            return bars?.LastOrDefault(b => b.Timestamp <= date) ?? new Bar();
        }
    }
}
