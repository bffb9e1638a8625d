using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// Runs the queued history requests in their order, at most as many at a time per datafeed as
    /// its limits allow (no limit when it gives none).
    /// </summary>
    internal sealed class RequestsConveyer : IEnumerable<HistoryRequestData>
    {
        private readonly WaitCallback _process;
        private readonly List<HistoryRequestData> _pending = new List<HistoryRequestData>();
        private readonly List<HistoryRequestData> _running = new List<HistoryRequestData>();

        public RequestsConveyer(WaitCallback process)
        {
            _process = process;
        }

        public int PendingCount
        {
            get { lock (_pending) return _pending.Count; }
        }

        public int RunningCount
        {
            get { lock (_pending) return _running.Count; }
        }

        public void ProcessRequest(HistoryRequestData requestData)
        {
            lock (_pending)
                _pending.Add(requestData);
            Pump();
        }

        /// <summary>
        /// The request no longer runs; the next waiting one of its datafeed may start.
        /// </summary>
        public void Finish(HistoryRequestData requestData)
        {
            lock (_pending)
            {
                _running.Remove(requestData);
                _pending.Remove(requestData);
            }
            Pump();
        }

        public HistoryRequestData Find(int requestId)
        {
            lock (_pending)
                return _running.Concat(_pending).FirstOrDefault(r => r.RequestId == requestId);
        }

        public List<HistoryRequestData> GetAll()
        {
            lock (_pending)
                return _running.Concat(_pending).ToList();
        }

        /// <summary>
        /// Locks the queue while its requests are scanned.
        /// </summary>
        public object SyncRoot => _pending;

        public IEnumerator<HistoryRequestData> GetEnumerator() => GetAll().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Pump()
        {
            var toStart = new List<HistoryRequestData>();
            lock (_pending)
            {
                foreach (var requestData in _pending.ToList())
                {
                    var limit = requestData.DatafeedHistory.GetDatafeedLimits()?.MaxConcurrentRequests ?? 0;
                    if (limit > 0 && _running.Count(r => r.DatafeedHistory == requestData.DatafeedHistory) >= limit)
                        continue;
                    _pending.Remove(requestData);
                    _running.Add(requestData);
                    toStart.Add(requestData);
                }
            }
            foreach (var requestData in toStart)
                ThreadPool.QueueUserWorkItem(_process, requestData);
        }
    }
}
