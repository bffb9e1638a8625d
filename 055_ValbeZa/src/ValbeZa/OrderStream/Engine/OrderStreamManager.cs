using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.OrderStream.Indicators;
using ValbeZa.Plugins;

namespace ValbeZa.OrderStream
{
    /// <summary>
    /// The order-stream service every order-stream indicator shares: one bar series per
    /// instrument and parameters, fed with the instrument's ask/bid history (when its datafeed
    /// serves it) and with the realtime time and sales, each trade's side taken from the last
    /// level 1 quote.
    /// </summary>
    public class OrderStreamManager
    {
        public static readonly Guid PluginId = new Guid("4F6C2E0B-7A51-4B8E-9D55-0E5A3F1C0B55");
        public static OrderStreamManager Instance { get; } = new OrderStreamManager();

        public event EventHandler<OrderStreamBarsUpdateEventArgs> BarsUpdate;

        private readonly Dictionary<string, OrderStreamBarSeries> _series = new Dictionary<string, OrderStreamBarSeries>();
        private readonly Dictionary<IInstrument, Level1Quote> _lastQuotes = new Dictionary<IInstrument, Level1Quote>();
        private readonly HashSet<IInstrument> _subscribed = new HashSet<IInstrument>();
        private IRealtimeManager _realtime;

        /// <summary>
        /// Takes the core's realtime manager the series subscribe to.
        /// </summary>
        public void Attach(ICore core)
        {
            if (_realtime == null && core != null)
                _realtime = core.RealtimeManager;
        }

        public bool SupportsInstrument(IInstrument instrument)
        {
            return instrument != null;
        }

        public OrderStreamBarSeries GetData(IInstrument instrument, Type builderType, int quotesPerLevel, int hoursToLoad, VolumeBarsType barsType, int minVolumeSize)
        {
            if (instrument == null)
                return null;
            var key = string.Join("|", instrument.Name, builderType?.Name, quotesPerLevel, hoursToLoad, barsType, minVolumeSize);
            OrderStreamBarSeries series;
            lock (_series)
            {
                if (_series.TryGetValue(key, out series))
                    return series;
                _series[key] = series = new OrderStreamBarSeries(instrument, quotesPerLevel, hoursToLoad, minVolumeSize);
            }
            Subscribe(instrument);
            var history = _realtime?.GetDatafeed(instrument) as IDatafeedAskBidHistory;
            series.Source = history != null && hoursToLoad > 0 ? OrderStreamSource.History : OrderStreamSource.Realtime;
            if (series.Source == OrderStreamSource.History)
                LoadHistory(series, history);
            return series;
        }

        private void LoadHistory(OrderStreamBarSeries series, IDatafeedAskBidHistory history)
        {
            var now = DateTime.Now;
            var request = new DatafeedHistoryRequest(series.Instrument, TimeFrame.Tick1, now.AddHours(-series.HoursToLoad), now);
            Task.Run(async () =>
            {
                try
                {
                    var data = await history.AsyncGetAskBidHistory(0, request);
                    foreach (var tick in data?.AskBid ?? new List<TimeAndSalesData>())
                        series.AddTick(tick);
                }
                finally
                {
                    series.RaiseHistoryLoaded();
                }
            });
        }

        private void Subscribe(IInstrument instrument)
        {
            if (_realtime == null)
                return;
            lock (_subscribed)
                if (!_subscribed.Add(instrument))
                    return;
            _realtime.SubscribeLevel1(instrument, OnLevel1);
            _realtime.SubscribeTimeSales(instrument, OnTimeSales);
        }

        public void OnLevel1(Level1Quote quote)
        {
            lock (_lastQuotes)
                _lastQuotes[quote.Instrument] = quote;
        }

        /// <summary>
        /// One realtime trade: its side from the last quote of its instrument, then into every
        /// series of the instrument; BarsUpdate tells the indicators.
        /// </summary>
        public void OnTimeSales(DatafeedTimeSalesInfo timeSales)
        {
            Level1Quote quote;
            lock (_lastQuotes)
                _lastQuotes.TryGetValue(timeSales.Instrument, out quote);
            var tick = OrderStreamAggregator.ConvertToData(timeSales, quote);
            List<OrderStreamBarSeries> series;
            lock (_series)
                series = _series.Values.Where(s => Equals(s.Instrument, timeSales.Instrument)).ToList();
            var added = series.Select(s => s.AddTick(tick)).DefaultIfEmpty(0).Max();
            BarsUpdate?.Invoke(this, new OrderStreamBarsUpdateEventArgs(timeSales.Instrument, added));
        }
    }
}
