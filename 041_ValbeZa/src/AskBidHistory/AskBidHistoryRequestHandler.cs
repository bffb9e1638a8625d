/*
 * Declares a handler that ties an integer sequence id, a DatafeedHistoryRequest and a
 * DatafeedAskBidHistoryCallback to an AskBidHistoryData result. Its getters return fixed values, 0
 * or null.
 */
using ValbeZa.Plugins;

namespace AskBidHistory
{
    internal class AskBidHistoryRequestHandler
    {
        private readonly int requestId;

        public int RequestId { get { return 0; } }

        public AskBidHistoryRequestHandler(int sequenceId, DatafeedHistoryRequest request, DatafeedAskBidHistoryCallback callback) { }

        public DatafeedHistoryRequest HistoryRequest { get { return null; } }

        public AskBidHistoryData AskBidHistory { get { return null; } }

        public IInstrument Instrument { get { return null; } }

        /// <summary>
        /// HistoryCallback is a public field, not a property, so any code holding the handler can
        /// replace or clear it.
        /// </summary>
        public DatafeedAskBidHistoryCallback HistoryCallback;

        private readonly AskBidHistoryData askBidHistory;
    }
}
