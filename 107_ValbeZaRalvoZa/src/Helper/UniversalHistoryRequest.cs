/*
 * A history request type that extends HistoryDataRequest with internal read-only tick data and
 * optional first and last timestamps.
 */
namespace ValbeZa.RalvoZa.Helper
{
    using System;

    using ValbeZa.Helper;
    using ValbeZa.Plugins;

    public class UniversalHistoryRequest : HistoryDataRequest
    {
        internal DatafeedTicksData Ticks { get; }

        internal DateTime? FirstTimeStamp { get; }

        internal DateTime? LastTimeStamp { get; }

        public void FireCallback(IDatafeedHistory datafeed)
        {
        }
    }
}
