/*
 * Extends HistoryDataRequest with tick data and first and last timestamps that always read as
 * null, and a callback that ignores the datafeed passed to it.
 */
using System;

using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Helper
{
    public class UniversalHistoryRequest : HistoryDataRequest
    {
        internal DatafeedTicksData Ticks { get { return null; } }
        internal DateTime? FirstTimeStamp { get { return null; } }
        internal DateTime? LastTimeStamp { get { return null; } }
        public void FireCallback(IDatafeedHistory datafeed) { }
    }
}
