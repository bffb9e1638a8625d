using ValbeZa.Plugins;
using System.Collections.Generic;

namespace ValbeZa.Helper
{
    /// <summary>
    /// A HistoryResponse is a wrapper for a ValbeZa.Plugins.DatafeedHistoryRequest
    /// and provides the requested bars data.
    /// </summary>
    public class HistoryResponse
    {
        private int _requestId;
        private IList<Bar> _bars;

        /// <summary>
        /// Set to the id the datafeed reports, which is the request's position in the batch rather
        /// than HistoryRequest.RequestId.
        /// </summary>
        public int RequestId { get => _requestId; set => _requestId = value; }
        public DatafeedHistoryRequest Request { get; set; }
        public IList<Bar> Bars { get => _bars; set => _bars = value; }
    }

}
