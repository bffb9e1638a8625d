using System;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// The part of a history request the manager's queue works with: who asked, which datafeed
    /// serves it, what the datafeed is asked in which parts, and the answer.
    /// </summary>
    internal sealed partial class HistoryRequestData
    {
        public int RequestId;
        internal readonly HistoryManager Manager;
        public readonly IDatafeedHistory DatafeedHistory;
        public readonly Guid DatafeedHistoryId;
        public readonly DatafeedHistoryBarsCallback Callback;
        public bool UseBarCache;
        public bool IsMarketTimeOnly;
        public volatile bool IsCancellationRequested;

        public HistoryRequestData(HistoryManager manager, int requestId, IDatafeedHistory datafeedHistory,
            DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            Manager = manager;
            RequestId = requestId;
            DatafeedHistory = datafeedHistory;
            DatafeedHistoryId = datafeedHistory.DatafeedManager?.Id ?? Guid.Empty;
            Request = request;
            Callback = callback;
        }

        /// <summary>
        /// What the caller asked for.
        /// </summary>
        public DatafeedHistoryRequest Request { get; set; }

        /// <summary>
        /// The request as the datafeed can serve it; its time frame is the one stored.
        /// </summary>
        public DatafeedHistoryRequest DatafeedRequest { get; set; }

        /// <summary>
        /// The parts of the datafeed request still to be asked for.
        /// </summary>
        public System.Collections.Generic.Queue<DatafeedHistoryRequest> DatafeedRequestParts { get; set; }

        /// <summary>
        /// The request's id in the manager's pipeline, and the error it ends with (0 for none).
        /// </summary>
        public int PipelineItemId;
        public int ErrorCode;

        public IBarStore Result { get; set; }

        public bool IsStop => IsCancellationRequested;

        public readonly DateTime Started = DateTime.Now;
    }
}
