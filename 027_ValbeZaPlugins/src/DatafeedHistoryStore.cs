using System;
using ValbeZa.Helper;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The bar store a history request creates: keyed by the root request's instrument and time
    /// frame, holding bars of the request's own interval.
    /// </summary>
    public class DatafeedHistoryStore : BarStore
    {
        public DatafeedHistoryStore(IInstrument instrument, ITimeFrame timeFrame, TimeSpan interval)
            : base(instrument, timeFrame)
        {
            Interval = interval;
        }

        public TimeSpan Interval { get; }
    }
}
