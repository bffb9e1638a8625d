using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.SqliteHistory;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// Bars loaded for a datafeed, instrument, time frame and start, and the callers waiting for
    /// them. A caller that finds no bars waits while the cache loads them through the history
    /// manager.
    /// </summary>
    internal sealed class BarRequestCache
    {
        private readonly Action<Guid, DatafeedHistoryRequest, DatafeedHistoryBarsCallback> _load;
        private readonly Dictionary<Tuple<Guid, IInstrument, ITimeFrame, DateTime>, BarRequestCacheElement> _elements =
            new Dictionary<Tuple<Guid, IInstrument, ITimeFrame, DateTime>, BarRequestCacheElement>();

        public BarRequestCache(Action<Guid, DatafeedHistoryRequest, DatafeedHistoryBarsCallback> load)
        {
            _load = load;
        }

        /// <summary>
        /// The element of the key, made empty when there is none yet.
        /// </summary>
        public BarRequestCacheElement Add(Func<IInstrument, Guid> getDatafeedId, IInstrument instrument, ITimeFrame timeFrame, DateTime startTime)
        {
            var key = Tuple.Create(getDatafeedId(instrument), instrument, timeFrame, startTime);
            lock (_elements)
            {
                if (!_elements.TryGetValue(key, out var element))
                    _elements.Add(key, element = new BarRequestCacheElement(key.Item1, instrument, timeFrame, startTime));
                return element;
            }
        }

        /// <summary>
        /// Waits for the bars of the key: the first waiter starts loading them from the start time
        /// to now; all get them, or an error code, when they arrive or the timeout passes.
        /// </summary>
        public BarRequestCacheElement Add(Func<IInstrument, Guid> getDatafeedId, IInstrument instrument, ITimeFrame timeFrame,
            DateTime startTime, Action<int, List<Bar>> onBars, TimeSpan? timeout)
        {
            var element = Add(getDatafeedId, instrument, timeFrame, startTime);
            bool load;
            lock (element)
            {
                element.Waiting.Add(onBars);
                load = !element.IsLoading;
                element.IsLoading = true;
            }

            if (timeout.HasValue)
                Task.Delay(timeout.Value).ContinueWith(_ => Deliver(element, (int)ErrorCode.NO_DATA, null));
            if (load)
            {
                var end = DateTime.Now > startTime ? DateTime.Now : timeFrame.AddInterval(startTime, 1, instrument);
                _load(element.DatafeedId, new DatafeedHistoryRequest(instrument, timeFrame, startTime, end),
                    (df, id, request, bars) => Deliver(element, id, bars));
            }
            return element;
        }

        /// <summary>
        /// Puts freshly loaded bars into the element of the key.
        /// </summary>
        public void Update(Func<IInstrument, Guid> getDatafeedId, IInstrument instrument, ITimeFrame timeFrame, DateTime startTime, IBarStore bars)
        {
            var element = Add(getDatafeedId, instrument, timeFrame, startTime);
            lock (element)
                element.BarStore = new CachedBarStore(instrument, timeFrame, bars);
        }

        /// <summary>
        /// Any loaded bars of the instrument in the time frame, whatever their start.
        /// </summary>
        public CachedBarStore FindBarStoreForInstrument(IInstrument instrument, DatafeedHistoryPeriodicity periodicity, int value)
        {
            lock (_elements)
                return _elements.Values
                    .Where(e => Equals(e.Instrument, instrument) && e.TimeFrame.Periodicity == periodicity && e.TimeFrame.Value == value)
                    .Select(e => e.BarStore)
                    .FirstOrDefault(s => s != null && !s.IsEmpty);
        }

        public void Clear(IInstrument instrument)
        {
            lock (_elements)
                foreach (var key in _elements.Keys.Where(k => instrument == null || Equals(k.Item2, instrument)).ToList())
                    _elements.Remove(key);
        }

        private static void Deliver(BarRequestCacheElement element, int code, IBarStore bars)
        {
            List<Action<int, List<Bar>>> waiting;
            lock (element)
            {
                waiting = element.Waiting.ToList();
                element.Waiting.Clear();
                element.IsLoading = false;
                if (bars != null && bars.Count > 0)
                    element.BarStore = new CachedBarStore(element.Instrument, element.TimeFrame, bars);
            }
            foreach (var onBars in waiting)
                onBars(code, bars?.ToList());
        }
    }

    internal sealed class BarRequestCacheElement
    {
        public BarRequestCacheElement(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame, DateTime startTime)
        {
            DatafeedId = datafeedId;
            Instrument = instrument;
            TimeFrame = timeFrame;
            StartTime = startTime;
        }

        public Guid DatafeedId { get; }
        public IInstrument Instrument { get; }
        public ITimeFrame TimeFrame { get; }
        public DateTime StartTime { get; }
        public CachedBarStore BarStore { get; set; }
        public bool IsLoading { get; set; }
        public List<Action<int, List<Bar>>> Waiting { get; } = new List<Action<int, List<Bar>>>();
    }

    /// <summary>
    /// Bars held by the cache for one instrument and time frame.
    /// </summary>
    internal sealed class CachedBarStore : BarStore
    {
        public CachedBarStore(IInstrument instrument, ITimeFrame timeFrame, IEnumerable<Bar> bars)
            : base(instrument, timeFrame)
        {
            AddRange(bars);
        }

        public bool IsEmpty => Count == 0;

        /// <summary>
        /// The bars of the symbol in the time frame; with marketTimeOnly, those within the
        /// instrument's trading hours when it has any.
        /// </summary>
        public IEnumerable<Bar> GetBars(ITimeFrame timeFrame, bool marketTimeOnly, string symbol)
        {
            if (!Equals(timeFrame, TimeFrame) || (symbol != null && Instrument != null && symbol != Instrument.Symbol))
                return Enumerable.Empty<Bar>();
            if (marketTimeOnly && Instrument?.GetExtentedTradingHours() != null)
                return this.Where(b => Instrument.IsInMarketHours(b.Timestamp)).ToList();
            return this.ToList();
        }
    }
}
