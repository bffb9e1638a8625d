/*
 * Ties chart indicators to order-stream bar series kept by a shared manager.
 * OrderStreamIndicatorBase checks its loading parameters, attaches to the manager in
 * InitOrderStream, and fetches the matching series on first use in GetBarsForChart. It becomes
 * Loaded at once for a realtime source, or when the history-loaded handler fires, which also
 * subscribes to bar updates that refresh the chart. It also paints centered warning texts for the
 * loading and no-visible-bars states. OrderStreamStatisticsIndicatorBase adds configurable
 * statistic levels, filling defaults or replacing disallowed levels before loading bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.OrderStream.Control;
using ValbeZa.Plugins;
using System.Drawing;
using System.ComponentModel;
using ValbeZa.OrderStream.Properties;
namespace ValbeZa.OrderStream.Indicators
{
    public abstract class OrderStreamIndicatorBase : IndicatorBase, IOrderStreamIndicator
    {
        public event EventHandler Load;

        /// <summary>
        /// Null until GetBarsForChart first runs; after that the same series is reused, so changing
        /// the parameters later does not fetch a different one.
        /// </summary>
        protected OrderStreamBarSeries _barSeries;
        internal OrderStreamManager manager => OrderStreamManager.Instance;
        protected IOrderStreamBarBuilder _builder;
        protected bool _isTimeBasedTimeFrame;
        /// <summary>
        /// Length of the time frame in seconds for time-based frames and 0 otherwise;
        /// InitOrderStream sets it together with the flag above.
        /// </summary>
        protected long _tfSeconds;

        [Description("How much hours or AskBid data will be loaded")]
        [InputParameter()]
        public int HoursToLoad
        {
            get { return _hoursToLoad; }
            set
            {
                // Only an upper bound is checked: zero or negative values are stored as given, and
                // a larger value throws instead of being clamped.
                if (value > OrderStreamIndicatorOptions.MaxHoursToLoad)
                    throw new Exception("Can't load more than " + OrderStreamIndicatorOptions.MaxHoursToLoad + " hours");

                _hoursToLoad = value;
            }
        }
        private int _hoursToLoad;

        [InputParameter()]
        [Description("OrderStream Bars type")]
        public VolumeBarsType BarsType
        {
            get { return _barsTypeHiiden; }
            set { _barsTypeHiiden = value; }
        }

        [Description("Count of quotes to combine in single row")]
        [InputParameter()]
        public int QuotesPerLevel
        {
            get { return _quotesPerLevel; }
            set
            {
                // Values of zero or below pass here; row sizing elsewhere treats them as one
                // through Math.Max(1, …), and GetBarsForChart uses the raw value as a minimum
                // volume.
                if (value > OrderStreamIndicatorOptions.MaxQuotesPerLevel)
                    throw new Exception("Can't use value more than " + OrderStreamIndicatorOptions.MaxQuotesPerLevel);

                _quotesPerLevel = value;
            }
        }
        private int _quotesPerLevel;

        [Description("Minumum size of quote to calculate")]
        [InputParameter()]
        public int MinVolumeSize
        {
            get { return _minVolumeSize; }
            set
            {
                if (value > OrderStreamIndicatorOptions.MaxMinVolumeSize)
                    throw new Exception("Can't use value more than " + OrderStreamIndicatorOptions.MaxMinVolumeSize);

                _minVolumeSize = value;
            }
        }

        private int _minVolumeSize;
        private VolumeBarsType _barsTypeHiiden;

        public bool Loaded { get; private set; }

        protected internal void OnBarsUpdate(object sender, OrderStreamBarsUpdateEventArgs args)
        {
            // Handler for the manager's BarsUpdate. Outside an interactive session every update is
            // ignored; otherwise the indicator is updated and the chart, if one is attached,
            // repainted.
            if (Environment.UserInteractive)
            {
                // Bars of another instrument's series leave this indicator as it is.
                if (!Equals(args.Instrument, Instrument))
                    return;
                Update(true);
                Chart?.Refresh();
            }
        }

        internal virtual void OnHistoryLoaded(object sender, EventArgs e)
        {
            // Removing before adding leaves exactly one subscription even if the history-loaded
            // event fires more than once.
            manager.BarsUpdate -= OnBarsUpdate;
            manager.BarsUpdate += OnBarsUpdate;

            Loaded = true;
        }

        internal List<OrderStreamBar> GetBarsForChart(bool force = false)
        {
            // The lookup and the scan both run under a lock on the shared manager, so other
            // callers that lock it wait until the list is built.
            lock (manager)
            {
                if (_barSeries == null)
                {
                    // Loaded is cleared before fetching. It becomes true here only for a realtime
                    // source; otherwise it waits for OnHistoryLoaded.
                    Loaded = false;

                    _builder = OrderStreamBarBuilderFactory.Create(TimeFrame, Instrument);
                    _barSeries = manager.GetData(Instrument, _builder.GetType(), QuotesPerLevel, HoursToLoad, BarsType, MinVolumeSize);

                    if (_barSeries != null)
                    {
                        // The handler check avoids registering OnHistoryLoaded a second time on a
                        // series that may be shared.
                        if (!_barSeries.ContainsHandler(OnHistoryLoaded))
                            _barSeries.AddHandler(OnHistoryLoaded);

                        if(_barSeries.Source == OrderStreamSource.Realtime)
                            Loaded = true;
                    }
                    else
                    {
                        Log($"{Instrument.Name}; QuotesPerLevel={QuotesPerLevel}; HoursToLoad={HoursToLoad}; BarsTypeHidden={BarsType}; MinVolumeSize={MinVolumeSize}", InfoLogLevel.Error);
                        // A missing series is logged and then thrown with the same parameters, so
                        // the failure reaches callers such as InitOrderStream.
                        throw new Exception("OrderStream data is NULL !" + "\r\n" +
                                            Instrument.Name + "\r\n" +
                                            "QuotesPerLevel=" + QuotesPerLevel + "\r\n" +
                                            "HoursToLoad=" + HoursToLoad + "\r\n" +
                                            "BarsTypeHidden=" + BarsType + "\r\n" +
                                            "MinVolumeSize=" + MinVolumeSize);
                    }
                }

                var list = new List<OrderStreamBar>();

                // The builder is used as a TimeOrderStreamBarBuilder to look bars up by each chart
                // bar's time.
                var builder = (TimeOrderStreamBarBuilder)_builder;
                // Chart bars are walked in index order and matched by time. Those with no
                // order-stream bar, no ask/bid rows, or volume below QuotesPerLevel are left out,
                // so the result can be shorter than Bars; with QuotesPerLevel 4, a bar of volume 3
                // is dropped.
                for (var i = 0; Bars != null && i < Bars.Count; i++)
                {
                    var bar = _barSeries.FindBar(builder, Bars.GetTime(i));

                    if (bar == null)
                        continue;

                    if (bar.AskBidRows.Count == 0)
                        continue;

                    if (bar.Volume < QuotesPerLevel)
                        continue;

                    list.Add(bar);
                }

                return list;
            }
        }

        protected virtual bool InitOrderStream()
        {
            // A non-time-based frame returns false before the manager is touched; an unsupported
            // instrument also returns false without attaching.
            _isTimeBasedTimeFrame = OrderStreamBarBuilderFactory.IsTimeBased(TimeFrame);
            _tfSeconds = _isTimeBasedTimeFrame ? TimeFrame.GetSeconds() : 0;
            if (!_isTimeBasedTimeFrame)
                return false;

            if (!manager.SupportsInstrument(Instrument))
                return false;

            manager.Attach(Core);

            return true;
        }

        protected void PaintWarningsIfNeed(Graphics g, Font font, Rectangle bounds, bool anyBarVisible, bool anyRowDrawed)
        {
            // Loaded takes priority: while history loads only that message shows, and the
            // no-visible-bars message is considered only after load.
            if (!Loaded)
            {
                PaintNoBarsWarning(g, font, bounds);
                return;
            }

            if (!anyBarVisible)
            {
                PaintNoVisibleBarsWarning(g, font, bounds);
                return;
            }
        }

        protected void PaintNoBarsWarning(Graphics g, Font font, Rectangle bounds)
        {
            Paint(g, Resources.Str_OrderStream_LoadingHistory, bounds, font);
        }

        protected void PaintNoVisibleBarsWarning(Graphics g, Font font, Rectangle bounds)
        {
            // The reason shown is picked in this order: a non-time-based frame, then an
            // unsupported instrument, then a plain lack of chart bars.
            if (!_isTimeBasedTimeFrame)
            {
                Paint(g, Resources.Str_OrderStreamWorkOnlyWithRegularTimeFrames, bounds, font);
                return;
            }

            if (!manager.SupportsInstrument(Instrument))
            {
                Paint(g, Resources.Str_OrderStream_NotAvailable, bounds, font);
                return;
            }

            Paint(g, Resources.Str_OrderStream_NoChartBars, bounds, font);
            return;
        }

        protected void PaintNoDisplayedRowsWarning(Graphics g, Font font, Rectangle bounds)
        {
            Paint(g, Resources.Str_OrderStream_QuareviaDoNotProvideCorrectHistoryForTfMoreThan30Min, bounds, font, 50);
        }

        /// <summary>
        /// Centers the text on its measured size, with topPixels shifting it down. For bounds
        /// 400×200 at the origin and text 100×14, it lands at x = 200 − 50 = 150 and y = 100 − 7 =
        /// 93.
        /// </summary>
        private void Paint(Graphics graphics, string text, Rectangle bounds, Font font, int topPixels = 0)
        {
            SizeF textSize = graphics.MeasureString(text, font);

            int x = bounds.Left + (bounds.Width / 2) - ((int)textSize.Width / 2);
            int y = bounds.Top + (bounds.Height / 2) - ((int)textSize.Height / 2) + topPixels;

            graphics.DrawString(text, font, Brushes.DarkGray, x, y);
        }
    }

    public abstract partial class OrderStreamStatisticsIndicatorBase : OrderStreamIndicatorBase
    {
        private StatisticLevels _statistics = new StatisticLevels();

        [XmlAttribute]
        public StatisticLevels Statistics
        {
            get { return _statistics; }
            set { _statistics = value; }
        }

        protected abstract IEnumerable<StatLevel> AllowedLevels { get; }

        protected virtual bool IsTransparentOutput
        {
            get { return false; }
        }

        protected override bool InitOrderStream()
        {
            // InitStatisticsOutputs runs before the base check, so it runs even when the frame or
            // instrument is rejected and the method returns false.
            InitStatisticsOutputs();
            if (!base.InitOrderStream())
                return false;

            var ltr = Statistics.Levels.Get(LocationType.Top);
            var btm = Statistics.Levels.Get(LocationType.Bottom);
            // Union drops entries present in both the top and bottom lists. An empty result means
            // no levels are configured, so four top levels are added as defaults.
            var all = ltr.Union(btm).ToArray();

            if (all.Length == 0)
            {
                Statistics.AddTopLevel(StatLevel.Volume);
                Statistics.AddTopLevel(StatLevel.BuyVolume);
                Statistics.AddTopLevel(StatLevel.SellVolume);
                Statistics.AddTopLevel(StatLevel.Delta);
            }
            else
            {
                foreach (var p in all)
                {
                    if (AllowedLevels.Contains(p.Level))
                        continue;

                    // Each configured level this indicator cannot show is changed in place to the
                    // first allowed level rather than removed.
                    p.Level = AllowedLevels.FirstOrDefault();
                }
            }

            // The statistics read the order-stream bars of the chart's time frame from the series.
            GetBarsForChart();
            // Reaching here means the series exists, since GetBarsForChart throws when the manager
            // returns none; the bar list it returns is not kept.
            return true;
        }
    }
}
