using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// A HistoryRequest is a wrapper for a ValbeZa.Plugins.DatafeedHistoryRequest
    /// and provides some additional properties.
    /// 
    /// It's use is to specify requests for an Datafeed.
    /// </summary>
    public class HistoryRequest
    {
        /// <summary>
        /// RequestId and BarsUpdateCallback are only stored here; HistoryBatchLoader uses the array
        /// position as the datafeed id instead.
        /// </summary>
        private int _requestId;
        private bool _isMarketTimeOnly;
        private BarsUpdateDeledate _barUpdateCallback;

        public int RequestId { get => _requestId; set => _requestId = value; }
        public DatafeedHistoryRequest Request { get; set; }
        public bool IsMarketTimeOnly { get => _isMarketTimeOnly; set => _isMarketTimeOnly = value; }
        public BarsUpdateDeledate BarsUpdateCallback { get => _barUpdateCallback; set => _barUpdateCallback = value; }

    }
}
