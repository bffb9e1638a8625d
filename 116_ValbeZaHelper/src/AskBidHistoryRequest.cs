/*
 * Carries one ask/bid history request: its identifier, cancellation flag, read-only callback and
 * result data.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public class AskBidHistoryRequest : DatafeedHistoryRequest, IRequest
    {
        public int Id { get; set; }

        public bool IsCancelled { get; set; }

        public DatafeedAskBidHistoryCallback Callback { get; }

        public AskBidHistoryData Data { get; set; }
    }
}
