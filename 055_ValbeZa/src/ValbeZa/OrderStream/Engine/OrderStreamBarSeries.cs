using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.Plugins;

namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// The ticks of one instrument under one set of order-stream parameters, and the order-stream
    /// bars cut from them for each time frame asked for: volume by price level split into ask
    /// (buy) and bid (sell) volume, with the bar's delta and the delta aggregated over the bars.
    /// </summary>
    public class OrderStreamBarSeries
    {
        private readonly List<TimeAndSalesData> _ticks = new List<TimeAndSalesData>();
        private readonly Dictionary<long, List<OrderStreamBar>> _bars = new Dictionary<long, List<OrderStreamBar>>();
        private TimeOrderStreamBarBuilder _lastBuilder;
        private readonly List<EventHandler> _historyLoaded = new List<EventHandler>();

        public IInstrument Instrument { get; }
        public int QuotesPerLevel { get; }
        public int HoursToLoad { get; }
        public int MinVolumeSize { get; }
        public OrderStreamSource Source { get; internal set; }

        public OrderStreamBarSeries(IInstrument instrument, int quotesPerLevel, int hoursToLoad, int minVolumeSize)
        {
            Instrument = instrument;
            QuotesPerLevel = quotesPerLevel;
            HoursToLoad = hoursToLoad;
            MinVolumeSize = minVolumeSize;
        }

        public bool ContainsHandler(EventHandler handler)
        {
            lock (_historyLoaded)
                return _historyLoaded.Contains(handler);
        }

        public void AddHandler(EventHandler handler)
        {
            lock (_historyLoaded)
                _historyLoaded.Add(handler);
        }

        internal void RaiseHistoryLoaded()
        {
            EventHandler[] handlers;
            lock (_historyLoaded)
                handlers = _historyLoaded.ToArray();
            foreach (var h in handlers)
                h(this, EventArgs.Empty);
        }

        /// <summary>
        /// The price level a tick counts in: levels are QuotesPerLevel ticks of the instrument
        /// high, the level's price its lowest price.
        /// </summary>
        public double LevelPrice(double price)
        {
            var tickSize = Instrument?.TickSize > 0 ? Instrument.TickSize : 0.01;
            var step = tickSize * Math.Max(1, QuotesPerLevel);
            return Math.Round(Math.Floor(Math.Round(price / step, 6)) * step, 8);
        }

        /// <summary>
        /// Takes one tick; gives the number of bars it added over all time frames' bar lists (0
        /// when it only changed the last bar). Ticks below MinVolumeSize don't count.
        /// </summary>
        public int AddTick(TimeAndSalesData tick)
        {
            if (tick.Quantity < MinVolumeSize || tick.Quantity <= 0)
                return 0;
            var added = 0;
            lock (_bars)
            {
                _ticks.Add(tick);
                foreach (var pair in _bars)
                    added += Apply(pair.Value, pair.Key, tick);
            }
            return added;
        }

        public List<OrderStreamBar> GetBars(TimeOrderStreamBarBuilder builder)
        {
            lock (_bars)
            {
                _lastBuilder = builder;
                if (!_bars.TryGetValue(builder.Seconds, out var bars))
                {
                    bars = new List<OrderStreamBar>();
                    foreach (var tick in _ticks.OrderBy(t => t.Time))
                        Apply(bars, builder.Seconds, tick);
                    _bars[builder.Seconds] = bars;
                }
                return bars.ToList();
            }
        }

        /// <summary>
        /// The bars of the time frame last asked for (none before that).
        /// </summary>
        public List<OrderStreamBar> GetBars()
        {
            return _lastBuilder != null ? GetBars(_lastBuilder) : new List<OrderStreamBar>();
        }

        /// <summary>
        /// The bars shown on the chart, with their left and right pixels set.
        /// </summary>
        public List<OrderStreamBar> GetBars(OrderStreamChartControl chart)
        {
            var bars = GetBars().Where(b => b.Time >= chart.FirstVisibleBarTime && b.Time <= chart.LastVisibleBarTime).ToList();
            foreach (var bar in bars)
            {
                bar.X = chart.GetXByBarTime(bar.Time) - chart.BarWidth / 2f;
                bar.EndX = bar.X + chart.BarWidth;
            }
            return bars;
        }

        /// <summary>
        /// The bar of the time frame that starts at barTime, or null.
        /// </summary>
        public OrderStreamBar FindBar(TimeOrderStreamBarBuilder builder, DateTime barTime)
        {
            return GetBars(builder).FirstOrDefault(b => b.Time == builder.BarTime(barTime));
        }

        private int Apply(List<OrderStreamBar> bars, long seconds, TimeAndSalesData tick)
        {
            var time = new DateTime(tick.Time.Ticks - tick.Time.Ticks % (seconds * TimeSpan.TicksPerSecond), tick.Time.Kind);
            var bar = bars.LastOrDefault(b => b.Time == time);
            var added = 0;
            if (bar == null)
            {
                var before = bars.LastOrDefault(b => b.Time < time);
                bar = new OrderStreamBar { Time = time, Low = tick.Price, High = tick.Price, AggregatedDelta = before?.AggregatedDelta ?? 0 };
                bars.Add(bar);
                bars.Sort((a, b) => a.Time.CompareTo(b.Time));
                for (var i = 0; i < bars.Count; i++)
                    bars[i].Index = i;
                added = 1;
            }
            var level = LevelPrice(tick.Price);
            if (!bar.AskBidRows.TryGetValue(level, out var row))
                bar.AskBidRows[level] = row = new AskBidRow { Price = level };
            row.TradesCount++;
            if (tick.Kind == PriceKind.Ask)
            {
                row.AskVolume += tick.Quantity;
                bar.BuyVolume += tick.Quantity;
            }
            else if (tick.Kind == PriceKind.Bid)
            {
                row.BidVolume += tick.Quantity;
                bar.SellVolume += tick.Quantity;
            }
            bar.Volume += tick.Quantity;
            bar.Close = tick.Price;
            bar.High = Math.Max(bar.High, tick.Price);
            bar.Low = Math.Min(bar.Low, tick.Price);
            var oldDelta = bar.Delta;
            bar.Delta = bar.BuyVolume - bar.SellVolume;
            foreach (var later in bars.Where(b => b.Time >= time))
                later.AggregatedDelta += bar.Delta - oldDelta;
            bar.MaximumAskVolume = Math.Max(bar.MaximumAskVolume, row.AskVolume);
            bar.MaximumBidVolume = Math.Max(bar.MaximumBidVolume, row.BidVolume);
            bar.MaxCumulatedVolume = Math.Max(bar.MaxCumulatedVolume, row.AskVolume + row.BidVolume);
            return added;
        }
    }
}
