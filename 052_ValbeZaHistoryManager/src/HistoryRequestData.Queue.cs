using System;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// The part of a history request the manager's queue works with beside HistoryRequestData.cs:
    /// who asked, the parts the datafeed is still asked for, and the error it ends with.
    /// </summary>
    internal sealed partial class HistoryRequestData
    {
        public readonly DatafeedHistoryBarsCallback Callback;

        public HistoryRequestData(HistoryManager manager, int requestId, IDatafeedHistory datafeedHistory,
            DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
            : this(manager, datafeedHistory, datafeedHistory.DatafeedManager?.Id ?? Guid.Empty, request, false, callback, false)
        {
            RequestId = requestId;
            OriginalRequestId = requestId;
            OriginalRequest = request;
            Request = request;
            Callback = callback;
        }

        /// <summary>
        /// The parts of the datafeed request still to be asked for.
        /// </summary>
        public System.Collections.Generic.Queue<DatafeedHistoryRequest> DatafeedRequestParts { get; set; }

        /// <summary>
        /// The request's id in the manager's pipeline, and the error it ends with (0 for none).
        /// </summary>
        public int PipelineItemId;
        public int ErrorCode;

        public readonly DateTime Started = DateTime.Now;
    }
}
