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

            // Subscribes before sending requests, so replies that arrive synchronously are not
            // missed.
            _core.Datafeeds.HistoryReceived += _getHistoryCallback;

            // The array index is passed as the request id; any HistoryReceived reply counts toward
            // completion, including replies to requests made elsewhere.
            for(int i = 0; i < _historyRequests.Length; i++)
                if (_historyRequests[i].IsMarketTimeOnly)
                    _core.Datafeeds.HistoryRequestWidthBars(_historyRequests[i].Request, i);
                else
                    _core.Datafeeds.HistoryRequestWidthBarsWithIntradayTimeSeed(_historyRequests[i].Request, i);
        }

        public void StopAsyncGet()
        {
            _core.Datafeeds.HistoryReceived -= _getHistoryCallback;
        }

        private void _getHistoryCallback(IDatafeedHistory df, int id, DatafeedHistoryRequest request, IList<Bar> history)
        {
            _historyResponses.Add(new HistoryResponse()
            {
                Bars = history,
                Request = request,
                RequestId = id
            });

            // Completion counts replies only. Duplicate replies or replies to other requests can
            // finish a batch early, and an empty request list never raises Completed.
            if (_historyResponses.Count == _historyRequests.Length)
                OnCompleted();
        }

        protected virtual void OnCompleted()
        {
            _core.Datafeeds.HistoryReceived -= _getHistoryCallback;

            // The sender is null, not this loader.
            if (_completed != null)
                _completed(null, EventArgs.Empty);
        }
    }
}
