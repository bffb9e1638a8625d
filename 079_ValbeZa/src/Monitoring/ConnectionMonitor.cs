/*
 * Gathers trade events into one batch per contract symbol and releases a batch once no new event
 * for that symbol has arrived for a second, raising TradeEventReceived per event in arrival order.
 * HandleTradeEvent queues under syncRoot and then hands the same event to a ReconnectWatchdog,
 * which keeps its own slower copy. A three-second timer does the delayed flush, while
 * CheckConnections and Reconnect flush on demand. The dictionary, every queue and all event
 * raising are guarded by syncRoot, so handlers run with the lock held.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Batching;
using DatafeedRequests;
using IBApi;
using Reconnection;

namespace Monitoring
{
    /// <summary>
    /// Collects incoming trade events per request and delivers them in batches
    /// </summary>
    internal sealed class ConnectionMonitor
    {
        /// <summary>
        /// With the one-second grace, a batch is released between one and about four seconds after
        /// its last event.
        /// </summary>
        private static readonly TimeSpan CheckInterval = new TimeSpan(0, 0, 3);

        private readonly object syncRoot;

        private readonly Dictionary<string, RequestBatch> pendingBatches;

        private readonly ReconnectWatchdog watchdog;

        private Timer timer;

        public event Action<DatafeedHistoryState> TradeEventReceived;

        public ConnectionMonitor()
        {
            syncRoot = new object();
            pendingBatches = new Dictionary<string, RequestBatch>();
            watchdog = new ReconnectWatchdog();
            timer = new Timer(OnTimer, null, CheckInterval, CheckInterval);
        }

        public bool IsRunning()
        {
            return true;
        }

        private static string GetKey(Contract contract)
        {
            return contract.Symbol;
        }

        /// <summary>
        /// Flushes every non-empty batch whose last arrival is earlier than now, without the
        /// timer's one-second grace.
        /// </summary>
        public void CheckConnections()
        {
            lock (syncRoot)
            {
                DateTime lastSeen;
                foreach (var batch in pendingBatches.Values)
                {
                    lastSeen = batch.LastSeenUtc;
                    if (batch.PendingEvents.Count == 0)
                    {
                        continue;
                    }
                    if (DateTime.UtcNow <= lastSeen)
                    {
                        continue;
                    }
                    // The queue is copied and replaced before delivery, so an event queued for
                    // this symbol during delivery lands in the fresh queue and waits for a later
                    // flush.
                    Queue<DatafeedHistoryState> itemsToHandle = new Queue<DatafeedHistoryState>(batch.PendingEvents);
                    batch.PendingEvents = new Queue<DatafeedHistoryState>();
                    while (itemsToHandle.Count > 0)
                    {
                        var item = itemsToHandle.Dequeue();
                        TrackEvent(item);
                        TradeEventReceived?.Invoke(item);
                    }
                    // MinValue tells OnTimer this batch has nothing left to deliver.
                    batch.LastSeenUtc = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Delivers everything still queued, in arrival order per batch, then forgets all batches;
        /// later events register their symbol again through TrackEvent.
        /// </summary>
        public void Reconnect()
        {
            lock (syncRoot)
            {
                foreach (var batch in pendingBatches.Values)
                {
                    while (batch.PendingEvents.Count > 0)
                    {
                        var item = batch.PendingEvents.Dequeue();
                        TrackEvent(item);
                        TradeEventReceived?.Invoke(item);
                    }
                    batch.LastSeenUtc = DateTime.MinValue;
                }

                // Clearing after the loop avoids changing the dictionary during enumeration, which
                // would throw.
                pendingBatches.Clear();
            }

        }

        private static DateTime AddGracePeriod(DateTime value)
        {
            return value.AddSeconds(1);
        }

        /// <summary>
        /// Events for symbols without a batch register one before being queued; the watchdog is
        /// notified outside this lock.
        /// </summary>
        public void HandleTradeEvent(DatafeedHistoryState state)
        {
            if (state.IsTrade)
            {
                lock (syncRoot)
                {
                    RequestBatch batch;
                    if (!pendingBatches.TryGetValue(GetKey(state.Contract), out batch))
                    {
                        TrackEvent(state);
                        batch = pendingBatches[GetKey(state.Contract)];
                    }
                    // Each arrival moves this time forward, so steady traffic for a symbol keeps
                    // postponing its timer flush.
                    batch.LastSeenUtc = DateTime.UtcNow;
                    batch.PendingEvents.Enqueue(state);
                }
                watchdog.NotifyTradeEvent(state);
            }
        }

        /// <summary>
        /// Removes a symbol's batch only when its stored count equals the event's ExpectedCount;
        /// symbols without a batch are ignored.
        /// </summary>
        private void CompleteRequest(DatafeedHistoryState state)
        {
            lock (syncRoot)
            {
                var key = GetKey(state.Contract);
                RequestBatch batch;
                if (!pendingBatches.TryGetValue(key, out batch))
                {
                    // Not requested, no need to add incoming thing
                    return;
                }

                if (batch.RetryCount == state.ExpectedCount)
                {
                    pendingBatches.Remove(key);
                }
            }
        }

        /// <summary>
        /// Creates a batch for an unseen symbol with RetryCount taken from the event; an existing
        /// batch keeps its first count. It takes no lock itself, and every caller here already
        /// holds syncRoot.
        /// </summary>
        private void TrackEvent(DatafeedHistoryState state)
        {
            var key = GetKey(state.Contract);
            if (!pendingBatches.ContainsKey(key))
            {
                var batch = new RequestBatch();
                batch.RetryCount = state.ExpectedCount;
                pendingBatches.Add(key, batch);
            }
        }

        private void OnTimer(object state)
        {
            var readyItems = new Queue<DatafeedHistoryState>();
            lock (syncRoot)
            {
                var now = DateTime.UtcNow;
                foreach (var batch in pendingBatches.Values)
                {
                    var lastSeen = batch.LastSeenUtc;
                    // Skips drained batches and those whose last event is under a second old: an
                    // event at 10.4 s is held at a tick at 11.0 s and released by the tick at 14.0
                    // s.
                    if (lastSeen == DateTime.MinValue || now < AddGracePeriod(lastSeen))
                    {
                        continue;
                    }

                    while (batch.PendingEvents.Count > 0)
                    {
                        readyItems.Enqueue(batch.PendingEvents.Dequeue());
                    }
                    batch.LastSeenUtc = DateTime.MinValue;
                }
                while (readyItems.Count > 0)
                {
                    var item = readyItems.Dequeue();
                    TrackEvent(item);
                    TradeEventReceived?.Invoke(item);
                }
            }
        }
    }
}
