using System.Collections.Generic;
using System.Threading;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins.Dispatchers
{
    public class QueuedTasksSingleThreadDispatcher
    {
        readonly Queue<Pair<WaitCallback, object>> _tasks = new Queue<Pair<WaitCallback, object>>();
        bool _draining;

        public void QueueTask(System.Action callback)
        {
            QueueTask(o =>
            {
                callback();
            }, null);
        }

        /// <summary>
        /// The callback and its parameter are enqueued under the lock before a drain is scheduled,
        /// so the drain always finds at least this entry or an earlier drain has already run it.
        /// </summary>
        public void QueueTask(WaitCallback callback, object parameter)
        {
            lock (_tasks)
            {
                _tasks.Enqueue(new Pair<WaitCallback, object> {First = callback, Second = parameter});
                if (_draining)
                    return;
                _draining = true;
            }

            ThreadPool.QueueUserWorkItem(delegate(object o)
            {
                Tasks();
            });
        }

        /// <summary>
        /// Runs queued callbacks until the queue is empty. A drain runs entries queued by other
        /// calls while it is active, so only one drain runs at a time.
        /// </summary>
        void Tasks()
        {
            while (true)
            {
                Pair<WaitCallback, object> task = null;
                lock (_tasks)
                {
                    if (_tasks.Count == 0)
                    {
                        _draining = false;
                        return;
                    }

                    task = _tasks.Dequeue();
                }
                // The callback runs outside the lock, so it can queue further tasks without
                // blocking.
                task.First(task.Second);
            }
        }
    }
}
