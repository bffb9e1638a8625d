/*
 * Holds an integer request id together with the bars callback given for it, and exposes both as
 * read-only values fixed once at construction.
 */
using ValbeZa.Plugins;

namespace ValbeZa.LMAX {
    internal class PendingHistoryRequest {
        readonly int requestId;
        readonly DatafeedHistoryBarsCallback callback;
        public int RequestId => requestId;
        public DatafeedHistoryRequest Request => null;
        public DatafeedHistoryBarsCallback Callback => callback;
        public PendingHistoryRequest(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback) {
            this.requestId = requestId;
            this.callback = callback;
        }
    }
}
