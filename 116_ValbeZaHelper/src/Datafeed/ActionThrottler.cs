/*
 * Queues actions and runs them at a limited rate on a timer thread. Execute only adds an action to
 * one of two queues. Each timer tick calls ResetCache, which holds the same lock as Execute, makes
 * up to MaxMessagesPerInterval passes, and runs at most one action per pass, taking priority
 * actions before ordinary ones. It then raises ThrottlingHappen and sets the pass count back to
 * zero. Clear empties both queues, and Dispose stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Threading;


namespace ValbeZa.Helper.Datafeed
{
    public sealed class ActionThrottler : IDisposable
    {
        /// <summary>
        /// Drained before _messages on every pass, so a priority action runs ahead of any ordinary
        /// action that was queued earlier.
        /// </summary>
        private readonly Queue<Action> _priorityMessages;
        private readonly Queue<Action> _messages;
        public event EventHandler ThrottlingHappen;

        /// <summary>
        /// Counts loop passes in the current tick, not actions actually run; it goes back to zero
        /// at the end of each tick.
        /// </summary>
        private volatile int _messagesHandledInInterval;
        private volatile System.Threading.Timer _timer;

        private readonly TimeSpan _interval;
        private readonly int _messagesPerInterval;

        public TimeSpan Interval
        {
            get { return _interval; }
        }

        public int MaxMessagesPerInterval
        {
            get { return _messagesPerInterval; }
        }

        public ActionThrottler(TimeSpan interval, int maxMessagesPerInterval)
        {
            _messages = new Queue<Action>();
            _priorityMessages = new Queue<Action>();

            _messagesHandledInInterval = 0;
            _interval = interval;
            _messagesPerInterval = maxMessagesPerInterval;

            // The first delay and the period both equal the interval, so nothing queued runs until
            // one full interval has passed.
            _timer = new System.Threading.Timer(ResetCache, null, _interval, _interval); //fire first time intervall seconds
        }

        /// <summary>
        /// Only enqueues. The action runs later on the timer thread, so the caller gets no result
        /// and sees no exception from it.
        /// </summary>
        public void Execute(Action action, bool isTopPriorityAction = false)
        {
            lock (_messages)
            {

                if (isTopPriorityAction)
                {
                    _priorityMessages.Enqueue(action);
                    return;
                }

                _messages.Enqueue(action);
            }
        }

        private void ExecuteMessagesInQueue()
        {
            // Every branch breaks, so each call runs at most one action, or none when both queues
            // are empty.
            while (true)
            {
                if (_priorityMessages.Count > 0)
                {
                    var action = _priorityMessages.Dequeue();
                    action();
                    break;
                }
                if (_messages.Count > 0)
                {
                    var action = _messages.Dequeue();
                    action();
                    break;
                }
                break;
            }
        }


        private void ResetCache(object state)
        {
            lock (_messages)
            {
                // Makes exactly _messagesPerInterval passes per tick, even after the queues run
                // dry. For example, with a limit of 5 and 7 queued actions, 5 run on this tick and
                // 2 on the next. A limit of zero or less runs nothing.
                while (_messagesHandledInInterval < _messagesPerInterval)
                {
                    // Actions run on the timer thread while the lock is held. A slow action delays
                    // Execute callers, and an action that throws is caught here so the tick goes on.
                    try
                    {
                        ExecuteMessagesInQueue();
                    }
                    catch (Exception)
                    {
                    }
                    _messagesHandledInInterval++;
                }
                // Raised on every tick, whether or not any action was waiting, and while the lock
                // is still held.
                if (ThrottlingHappen != null)
                    ThrottlingHappen(this, EventArgs.Empty);

                Interlocked.Exchange(ref _messagesHandledInInterval, 0);   
            }
        }

        public void Clear()
        {
            lock (_messages)
            {
                _messages.Clear();
                _priorityMessages.Clear();
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
            _messages.Clear();
        }
    }
}
