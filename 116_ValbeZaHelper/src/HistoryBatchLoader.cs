using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// This is a wrapper for the datafeeds history requests to get all requested
    /// history once in a collected manner.
    /// 
    /// Once started (StartCachingAndGetHistory) the requests of the datafeed are being
    /// started with an own history callback method. When all responses have arrived,
    /// the Completed event is raised and the responses are available in Responses.
    /// </summary>
    public class HistoryBatchLoader
    {
        private readonly ICore _core;
        private HistoryRequest[] _historyRequests;
        private List<HistoryResponse> _historyResponses;
        private EventHandler _completed;

        public event EventHandler Completed
        {
            add { _completed = (EventHandler)Delegate.Combine(_completed, value); }
            remove { _completed = (EventHandler)Delegate.Remove(_completed, value); }
        }

        public IEnumerable<HistoryResponse> Responses => _historyResponses;

        public HistoryBatchLoader(ICore core)
        {
            _core = core;
        }

        public void StartCachingAndGetHistory(IEnumerable<HistoryRequest> requests)
        {
            // Replaces the previous batch state, so starting again before Completed drops the
            // earlier responses.
            _historyRequests = requests.ToArray();
            _historyResponses = new List<HistoryResponse>();

            // The array index is passed as the request id; each reply comes back through this
            // loader's own callback.
            for(int i = 0; i < _historyRequests.Length; i++)
                _core.HistoryManager.AsyncGetHistory(i, _historyRequests[i].Request, _historyRequests[i].IsMarketTimeOnly, _getHistoryCallback, 0, true);
        }

        public void StopAsyncGet()
        {
            for (int i = 0; i < _historyRequests.Length; i++)
                _core.HistoryManager.StopAsyncGet(i);
        }

        private void _getHistoryCallback(IDatafeedHistory df, int id, DatafeedHistoryRequest request, IList<Bar> history)
        {
            _historyResponses.Add(new HistoryResponse()
            {
                Bars = history,
                Request = request,
                RequestId = id
            });

            // Completion counts replies only. Duplicate replies can finish a batch early, and an
            // empty request list never raises Completed.
            if (_historyResponses.Count == _historyRequests.Length)
                OnCompleted();
        }

        protected virtual void OnCompleted()
        {
            // The sender is null, not this loader.
            if (_completed != null)
                _completed(null, EventArgs.Empty);
        }
    }
}
