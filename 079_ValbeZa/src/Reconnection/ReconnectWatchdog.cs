/*
 * Keeps a second per-symbol copy of trade events and delivers each batch through
 * TradeEventDelivered once a second has passed since its last event, checked by a sixteen-second
 * timer. NotifyTradeEvent fills the batches and OnTimer drains them; both hold syncRoot through
 * Resume and Stop around try/finally, so the lock is released even if a handler throws. No batch
 * is ever removed, so every symbol seen stays registered.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Batching;
using DatafeedRequests;

namespace Reconnection
{
    /// <summary>
    /// Collects incoming trade events per request and delivers them after a longer wait
    /// </summary>
    internal sealed class ReconnectWatchdog
    {
        /// <summary>
        /// With the one-second grace, an event waits between one and about seventeen seconds before
        /// delivery.
        /// </summary>
        static readonly TimeSpan CheckInterval = new TimeSpan(0, 0, 16);

        readonly Object syncRoot;

        readonly Dictionary<String, RequestBatch> pendingBatches;

        private Timer timer;

        public event Action<DatafeedHistoryState> TradeEventDelivered;

        public ReconnectWatchdog()
        {
            syncRoot = new Object();
            pendingBatches = new Dictionary<String, RequestBatch>();
            timer = new Timer(OnTimer, null, CheckInterval, CheckInterval);
        }

        public bool IsActive()
        {
            return true;
        }

        private static string GetKey(DatafeedHistoryState state)
        {
            return state.Contract.Symbol;
        }

        /// <summary>
        /// Acquires syncRoot; each call must be matched by Stop on the same thread, because
        /// Monitor.Exit requires the owning thread.
        /// </summary>
        public void Resume()
        {
            Monitor.Enter(syncRoot);
        }

        public void Stop()
        {
            Monitor.Exit(syncRoot);
        }

        private static DateTime AddGracePeriod(DateTime value)
        {
            return value.AddSeconds(1);
        }

        /// <summary>
        /// Queues a trade event, registering its symbol on first sight; the arrival time drives the
        /// one-second wait below.
        /// </summary>
        public void NotifyTradeEvent(DatafeedHistoryState state)
        {
            if (state.IsTrade)
            {
                Resume();
                try
                {
                    RequestBatch batch;
                    // Registering first means the lookup that follows always finds a batch for
                    // this symbol.
                    Register(state);
                    if (pendingBatches.TryGetValue(GetKey(state), out batch))
                    {
                        batch.LastSeenUtc = DateTime.UtcNow;
                        batch.PendingEvents.Enqueue(state);
                    }
                }
                finally
                {
                    Stop();
                }
            }
        }

        private void OnTimer(Object state)
        {
            var readyItems = new Queue<DatafeedHistoryState>();
            Resume();
            try
            {
                var now = DateTime.UtcNow;
                foreach (var batch in pendingBatches.Values)
                {
                    var lastSeen = batch.LastSeenUtc;
                    // MinValue marks a drained batch; otherwise the batch waits for a tick at
                    // least one second after its last event, e.g. an event at 5.2 s is released by
                    // a tick at 6.2 s or later.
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
                    // The batch for this symbol already exists, so Register changes nothing;
                    // handlers run while syncRoot is held.
                    Register(item);
                    TradeEventDelivered?.Invoke(item);
                }
            }
            finally
            {
                Stop();
            }
        }

        private void Register(DatafeedHistoryState state)
        {
            var key = GetKey(state);
            if (!pendingBatches.ContainsKey(key))
            {
                var batch = new RequestBatch();
                batch.RetryCount = state.ExpectedCount;
                pendingBatches.Add(key, batch);
            }
        }
    }
}
