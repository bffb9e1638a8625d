using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Helper.Datafeed
{
    /// <summary>
    /// Hands a datafeed's queued requests to its ProcessRequest handler one at a time, the given number of
    /// milliseconds apart, and keeps each one findable by id until it is completed or removed.
    /// </summary>
    public class RequestDispatcher
    {
        private readonly int _interval;
        private readonly Queue<IRequest> _queue = new Queue<IRequest>();
        private readonly Dictionary<int, IRequest> _active = new Dictionary<int, IRequest>();
        private bool _running;

        public RequestDispatcher(int interval)
        {
            _interval = interval;
        }

        public event EventHandler<RequestEventArgs> ProcessRequest;

        public void Add(IRequest request)
        {
            lock (_queue)
            {
                _queue.Enqueue(request);
                _active[request.Id] = request;
                if (_running)
                    return;
                _running = true;
            }
            Task.Run(Dispatch);
        }

        private async Task Dispatch()
        {
            while (true)
            {
                IRequest request;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    request = _queue.Dequeue();
                }
                if (!request.IsCancelled)
                {
                    ProcessRequest?.Invoke(this, new RequestEventArgs(request));
                    await Task.Delay(_interval).ConfigureAwait(false);
                }
            }
        }

        public IRequest FindById(int id)
        {
            lock (_queue)
                return _active.TryGetValue(id, out var request) ? request : null;
        }

        public void Complete(IRequest request)
        {
            lock (_queue)
                _active.Remove(request.Id);
        }

        /// <summary>Cancels the request of this id and forgets it.</summary>
        public void Remove(int id)
        {
            lock (_queue)
            {
                if (_active.TryGetValue(id, out var request))
                    request.IsCancelled = true;
                _active.Remove(id);
            }
        }

        public void Clear()
        {
            lock (_queue)
            {
                foreach (var request in _active.Values.Concat(_queue))
                    request.IsCancelled = true;
                _active.Clear();
                _queue.Clear();
            }
        }
    }
}
