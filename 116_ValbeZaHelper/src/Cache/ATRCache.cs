/*
 * Caches an average-true-range value per instrument, time frame and period, grouped by the
 * instrument's provider, and settles callers' tasks once the value is computed. A miss in
 * GetValueAsync registers a pending TaskCompletionSource under its key and posts a history request
 * for Period + 1 bars. The history answer and any bar close on the datafeed each settle every
 * pending request of that instrument. They also store the value and drop the key's list. The
 * dictionaries are read and changed under locker, which GetValueAsync, HandleBarClosed and the
 * history callback take.
 */
namespace ValbeZa.Helper.Cache
{
    using ValbeZa.Plugins;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;

    public sealed partial class ATRCache
    {
        /// <summary>
        /// Values by instrument provider, then by key; a provider's inner dictionary is created
        /// with its first value.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Key, double>> valueCache;
        /// <summary>
        /// Pending requests per key; once a key's requests are settled its list is removed, so a
        /// later miss asks again.
        /// </summary>
        private readonly Dictionary<Key, List<TaskCompletionSource<double>>> tasks;
        private readonly object locker;
        private readonly ICore core;

        public ATRCache(ICore core)
        {
            this.valueCache = new Dictionary<Guid, Dictionary<Key, double>>();
            this.tasks = new Dictionary<Key, List<TaskCompletionSource<double>>>();
            this.locker = new Object();
            this.core = core;

            // Subscribes at construction; a closed bar of any instrument with pending requests
            // settles them from that bar's data.
            this.core.Datafeed.BarClosed += this.HandleBarClosed;
        }

        private void HandleBarClosed(object sender, DatafeedEventArgs e)
        {
            lock (this.locker)
            {
                var instrument = e.Data.Instrument;
                if (instrument == null)
                    return;

                // GetValueAsync answers 0 for such instruments without queueing, so there is
                // nothing to settle.
                if (instrument.TickSize == 0)
                {
                    return;
                }

                // A snapshot list, so keys can be removed from tasks while looping.
                var taskLists = this.GetTasksByInstrument(instrument);

                if (taskLists.Count < 1)
                {
                    return;
                }

                foreach (var taskList in taskLists)
                {
                    foreach (var task in taskList.Value)
                    {
                        // Every pending request of every key for this instrument, whatever its
                        // time frame or period, is computed from this one bar data.
                        EntrypointUtility.CallTrackException(() => 
                            this.UpdateCache(e.Data, taskList.Key, task), this.core);
                    }

                    // Dropping the key after settling keeps the same requests from being settled
                    // twice.
                    this.tasks.Remove(taskList.Key);
                }
            }
        }


        /// <summary>
        /// Identifies a cached value; instrument and time frame compare by reference through the
        /// interface-typed ==, and period compares by value.
        /// </summary>
        [DebuggerDisplay("{Instrument}({Period})")]
        public struct Key : IEquatable<Key>
        {
            public readonly IInstrument Instrument;
            public readonly ITimeFrame TimeFrame;
            public readonly int Period;

            public Key(IInstrument instrument, ITimeFrame timeFrame, int period)
            {
                this.Instrument = instrument;
                this.TimeFrame = timeFrame;
                this.Period = period;
            }

            public override int GetHashCode()
            {
                return Tuple.Create(this.Instrument, this.TimeFrame, this.Period).GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj))
                    return false;

                return obj is Key && this.Equals((Key)obj);
            }

            public bool Equals(Key other)
            {
                return this.Instrument == other.Instrument && this.TimeFrame == other.TimeFrame && this.Period == other.Period;
            }
        }

        /// <summary>
        /// Answers at once from the cache, or with 0 for a tick size at or below double.Epsilon.
        /// Otherwise the task completes when the instrument's history or next bar close arrives.
        /// Each miss adds its own request and posts its own history request, even while one for the
        /// key is already pending.
        /// </summary>
        public Task<double> GetValueAsync(IInstrument instrument, ITimeFrame timeFrame, int period = 20)
        {
            lock (this.locker)
            {
                if (instrument.TickSize <= double.Epsilon)
                {
                    return Task.FromResult(0.0);
                }

                var key = new Key(instrument, timeFrame, period);

                double value;
                if (this.TryGetValue(key, out value))
                    return Task.FromResult(value);

                var task = this.GetCompletionTask(key);
                
                this.PostLoadValueRequest(key, task);
                return task.Task;
            }
        }

        private bool TryGetValue(Key key, out double value)
        {
            Dictionary<Key, double> cache;
            // A provider with no values yet, or an instrument that is not initialized, counts as a
            // miss with value 0.
            if (!this.valueCache.TryGetValue(key.Instrument.Provider, out cache) || !key.Instrument.Initialized)
            {
                value = 0;
                return false;
            }

            return cache.TryGetValue(key, out value);
        }

        private void SetValue(Key key, double value)
        {
            Dictionary<Key, double> cache;
            if (!this.valueCache.TryGetValue(key.Instrument.Provider, out cache))
            {
                cache = new Dictionary<Key, double>();
                this.valueCache.Add(key.Instrument.Provider, cache);
            }

            cache[key] = value;
        }

        private bool Contains(Key key, TaskCompletionSource<double> task)
        {
            List<TaskCompletionSource<double>> tasks;
            if (!this.tasks.TryGetValue(key, out tasks))
            {
                return false;
            }

            return tasks.Contains(task);
        }
        
        private void Add(Key key, TaskCompletionSource<double> task)
        {
            List<TaskCompletionSource<double>> tasks;
            if (!this.tasks.TryGetValue(key, out tasks))
            {
                tasks = new List<TaskCompletionSource<double>>();
                this.tasks.Add(key, tasks);
            }

            tasks.Add(task);
        }

        private void Remove(Key key)
        {
            this.tasks.Remove(key);
        }

        private List<KeyValuePair<Key, List<TaskCompletionSource<double>>>> GetTasksByInstrument(IInstrument instrument)
        {
            // Matches by instrument reference across all time frames and periods.
            return this.tasks.Where(item => item.Key.Instrument == instrument).ToList();
        }

        private void Remove(Key key, TaskCompletionSource<double> task)
        {
            List<TaskCompletionSource<double>> tasks;
            if (!this.tasks.TryGetValue(key, out tasks))
            {
                return;
            }

            tasks.Remove(task);

            if (tasks.Count == 0)
            {
                this.tasks.Remove(key);
            }
        }

        /// <summary>
        /// A NoData or Failed answer leaves the requests pending, to be settled by a later bar
        /// close.
        /// </summary>
        private void OnGotInstrumentBars(IDatafeedHistory sender, int barsBack, DatafeedHistoryRequest args, IBarStore store)
        {
            if (store.Status == DatafeedRequestStatus.NoData || store.Status == DatafeedRequestStatus.Failed)
                return;

            lock (this.locker)
            {
                foreach (var taskList in this.GetTasksByInstrument(args.Instrument))
                {
                    foreach (var task in taskList.Value)
                    {
                        EntrypointUtility.CallTrackException(() => this.UpdateCache(store, taskList.Key, task), this.core);
                    }

                    this.Remove(taskList.Key);
                }
            }
        }

        /// <summary>
        /// A new pending request of the key, settled by the key's history or a bar close of its instrument.
        /// </summary>
        private TaskCompletionSource<double> GetCompletionTask(Key key)
        {
            // Continuations run outside the locker that settles the task.
            var task = new TaskCompletionSource<double>(TaskCreationOptions.RunContinuationsAsynchronously);
            this.Add(key, task);
            return task;
        }

        /// <summary>
        /// Asks the history manager for the key's last Period + 1 bars (the first gives the close before the first
        /// range); the answer settles the instrument's pending requests (OnGotInstrumentBars).
        /// </summary>
        private void PostLoadValueRequest(Key key, TaskCompletionSource<double> task)
        {
            var history = this.core.HistoryManager;
            history.AsyncGetHistory(history.GenerateRequestId(), new DatafeedHistoryRequest(key.Instrument, key.TimeFrame, key.Period + 1), false,
                // The history manager answers an error, or no bars, with no store.
                (sender, requestId, request, store) => this.OnGotInstrumentBars(sender, requestId, request,
                    store ?? new BarStore(key.Instrument, key.TimeFrame) { Status = DatafeedRequestStatus.Failed }),
                0, true);
        }

        /// <summary>
        /// Settles the request with the average true range of the store's last Period bars (a bar's range widened to
        /// the close before it), and keeps the value for the key.
        /// </summary>
        private void UpdateCache(IBarStore store, Key key, TaskCompletionSource<double> task)
        {
            var bars = store.OrderBy(b => b.Timestamp).ToList();
            // Example with Period 2 and bars (high, low, close) (10,8,9), (12,10,11), (11,9,10):
            // the ranges are 2, then max(12,9)-min(10,9)=3, then max(11,11)-min(9,11)=2; the last
            // two average to 2.5.
            var ranges = bars.Select((bar, i) => i == 0 ? bar.High - bar.Low
                : Math.Max(bar.High, bars[i - 1].Close) - Math.Min(bar.Low, bars[i - 1].Close)).ToList();
            // An empty store gives 0; with fewer ranges than Period all of them are averaged, the
            // first being plain high minus low.
            var value = ranges.Count == 0 ? 0 : ranges.Skip(Math.Max(0, ranges.Count - key.Period)).Average();
            this.SetValue(key, value);
            // TrySetResult leaves an already settled request as it was.
            task.TrySetResult(value);
        }

        private static void UpdateAllCache(IBarStore store)
        {
            if (store.Status != DatafeedRequestStatus.Ok || store.Count == 0)
                return;
        }
    }
}
