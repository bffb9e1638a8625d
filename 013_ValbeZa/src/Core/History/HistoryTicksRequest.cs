/*
 * Represents a historical-ticks request as a DatafeedBase.Request subtype, holding a request id, a
 * time range, a callback and tick data, plus an attempt counter.
 */
using System;
using System.Collections.Concurrent;
using ValbeZa.Plugins;
using MDSAPINET_NS;

namespace Core.History
{
    internal sealed class HistoryTicksRequest : DatafeedBase.Request
    {
        /// <summary>
        /// Unlike the other fields, this one is writable, so it can change after construction.
        /// </summary>
        public int Attempts;
        public readonly int RequestId;
        public readonly DateTime FromTime;
        public readonly DateTime ToTime;
        public readonly DatafeedHistoryTicksCallback Callback;
        public readonly DatafeedTicksData TicksData;

        public HistoryTicksRequest(int requestId, Instrument instrument, DateTime fromTime, DateTime toTime, DatafeedHistoryTicksCallback callback)
        {
        }
    }
}
