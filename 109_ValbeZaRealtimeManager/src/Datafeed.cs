/*
 * Wraps one plugin datafeed for the realtime manager and routes its data to subscribers. Init sets
 * the datafeed's request mode, starts the instruments filter, hooks the quote, depth,
 * time-and-sales, option, day-bar and histogram events, and only then starts the inner datafeed;
 * DeInit unhooks everything and empties the subscription state. Incoming events flow through the
 * Process methods into a per-instrument subscriber table that fans them out, and Level 1 option
 * quotes from a currency-holding datafeed are converted in place first. Subscribe and UnSubscribe
 * calls are deduplicated by one HashSet per data kind. ProcessRealTimeData pumps requests in
 * inline mode, and a Datafeeds list owns these wrappers, looks them up and disposes them with
 * their connections.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Settings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.RealtimeManager
{
    /// <summary>
    /// Conainer class for datafeed
    /// </summary>
    internal sealed partial class Datafeed : IDisposable
    {
        /// <summary>
        /// Shared manager that supplies the logging, request-mode and debug flags, the L1
        /// connection registry and the price histogram holders used below.
        /// </summary>
        readonly RealtimeManager _rtManager;
        /// <summary>
        /// Per-instrument table of RealTimeSubscribers; every quote, depth, time-and-sales, option
        /// and day-bar update is handed to it for fan-out, and the subscribed-instrument counts are
        /// computed from it.
        /// </summary>
        readonly RealTimeSubscribersPerInstrument _subscribersPerInstrument;

        /// <summary>
        /// The wrapped plugin datafeed; Equals, GetHashCode and ToString all delegate to it.
        /// </summary>
        readonly IDatafeed _innerDatafeed;

        /// <summary>
        /// One set per data kind records which instruments are already subscribed on the inner
        /// datafeed, so repeated Subscribe calls reach the datafeed only once per instrument and
        /// kind.
        /// </summary>
        readonly HashSet<IInstrument> _subscribedInstruments4Level1;
        readonly HashSet<IInstrument> _subscribedInstruments4Level2;
        readonly HashSet<IInstrument> _subscribedInstruments4TimeSales;

        readonly HashSet<IInstrument> _subscribedInstruments4Options;

        /// <summary>
        /// Holds the inner datafeed's request queue only in threaded mode; DeInit removes it again.
        /// </summary>
        readonly List<object> _messagesToLock;
        /// <summary>
        /// Receives the request queue in every mode; DeInit empties the whole list.
        /// </summary>
        readonly List<object> _messagesLimits;

        /// <summary>
        /// Never null after construction; replaced only through the InstrumentsFilter setter, which
        /// also moves the event hooks.
        /// </summary>
        IInstrumentsFilter _instrumentsFilter;

        /// <summary>
        /// Stays default until the first ProcessRealTimeData call, which suppresses the gap warning
        /// on that first call.
        /// </summary>
        DateTime _lastProcessRealTimeDataCallTime;

        /// <summary>
        /// Written by the LimitsOverflow handler with the most recent limit type the inner datafeed
        /// reported.
        /// </summary>
        DatafeedLimitTypes _lastDataLimitType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Datafeed(RealtimeManager rtManager, IDatafeed df, IInstrumentsFilter instrumentsFilter)
        {
            _rtManager = rtManager;

            // Checked before the setter below runs, because the setter dereferences the new filter
            // unconditionally.
            if (instrumentsFilter == null)
            {
                throw new ArgumentNullException(nameof(instrumentsFilter));
            }

            _messagesToLock = new List<object>();
            _messagesLimits = new List<object>();
            _innerDatafeed = df;

            _subscribedInstruments4Level1 = new HashSet<IInstrument>();
            _subscribedInstruments4Level2 = new HashSet<IInstrument>();
            _subscribedInstruments4TimeSales = new HashSet<IInstrument>();
            _subscribedInstruments4Options = new HashSet<IInstrument>();

            // Created before InstrumentsFilter is assigned, so the table already exists by the
            // time the setter hooks and starts the filter.
            _subscribersPerInstrument = new RealTimeSubscribersPerInstrument(_rtManager);
            // Goes through the setter, so the filter is hooked and started here already; Init
            // later stops and restarts it.
            InstrumentsFilter = instrumentsFilter;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            DeInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSupportedInstrument(IInstrument a)
        {
            if (a.Datafeed?.Name.Equals("Dummy Data Provider") ?? false)
            {
                return false;
            }

            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribedChanged(bool a)
        {
            if (_rtManager.EntryLogEnabled)
            {
                RealtimeLogger.GetInstance.DoLog("Datafeed instruments subscribed changed", this);
            }
        }
        /// <summary>
        /// Must run after construction: copies the manager's threaded flag into the request mode,
        /// registers the request queue, hooks the filter and every data event, and only then calls
        /// the inner Init, so handlers are attached for anything raised while it starts; L1
        /// connection registration comes last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            _innerDatafeed.ProcessingRequestMode = _rtManager.ThreadedRequestMode ? RequestMode.Threaded : RequestMode.Inline;

            // Only threaded datafeeds put their queue in the lock list; inline ones are pumped by
            // ProcessRealTimeData on the caller's thread.
            if (_innerDatafeed.ProcessingRequestMode == RequestMode.Threaded)
            {
                _messagesToLock.Add(_innerDatafeed.RequestMessages);
            }

            _messagesLimits.Add(_innerDatafeed.RequestMessages);

            // Removing before adding keeps exactly one handler although the constructor's setter
            // already attached it; a plain += would deliver every filter change twice.
            _instrumentsFilter.InstrumentsFilterChanged -= InstrumentsFilter_OnInstrumentsFilterChanged;
            _instrumentsFilter.InstrumentsFilterChanged += InstrumentsFilter_OnInstrumentsFilterChanged;
            _instrumentsFilter.SubscribedChanged = SubscribedChanged;
            // Init restarts the filter that the constructor already started through the property
            // setter, so it is stopped first and Start stays balanced with the Stop in DeInit.
            _instrumentsFilter.Stop(InstrumentsFilterChangedEventSource.Datafeed);
            _instrumentsFilter.Start(InstrumentsFilterChangedEventSource.Datafeed);

            // Attached before _innerDatafeed.Init below, so events raised while it starts already
            // have a handler.
            _innerDatafeed.DayOHLCVPartChanged += InnerDatafeed_OnDayOHLCVPartChanged;
            _innerDatafeed.DayOHLCVChanged += InnerDatafeed_OnDayOHLCVChanged;
            _innerDatafeed.Level1QuoteChanged += InnerDatafeed_OnLevel1QuoteChanged;
            _innerDatafeed.LimitsOverflow += InnerDatafeedLimitsOverflow;

            _innerDatafeed.DatafeedTimeSalesInfoChanged += _innerDatafeed_OnDatafeedTimeSalesInfoChanged;
            _innerDatafeed.DatafeedLevel2UpdateChanged += _innerDatafeed_OnDatafeedLevel2UpdateChanged;

            _innerDatafeed.OptionUpdateArgsOnChanged += innerDatafeed_OnOptionUpdateArgsOnChanged;

            _innerDatafeed.HistogramChanged += _innerDatafeed_OnPriceHistogramUpdateEventArgs;
            _innerDatafeed.Init();

            // Done after the inner Init; DeInit unregisters the datafeed again.
            _rtManager.Subscribe2L1Connections(_innerDatafeed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeInit()
        {
            _instrumentsFilter.InstrumentsFilterChanged -= InstrumentsFilter_OnInstrumentsFilterChanged;
            _instrumentsFilter.Stop(InstrumentsFilterChangedEventSource.Datafeed);
            // Clearing the callback after Stop leaves the filter with no reference back to this
            // wrapper.
            _instrumentsFilter.SubscribedChanged = null;

            _innerDatafeed.DayOHLCVPartChanged -= InnerDatafeed_OnDayOHLCVPartChanged;
            _innerDatafeed.DayOHLCVChanged -= InnerDatafeed_OnDayOHLCVChanged;
            _innerDatafeed.Level1QuoteChanged -= InnerDatafeed_OnLevel1QuoteChanged;
            _innerDatafeed.LimitsOverflow -= InnerDatafeedLimitsOverflow;

            _innerDatafeed.DatafeedLevel2UpdateChanged -= _innerDatafeed_OnDatafeedLevel2UpdateChanged;
            _innerDatafeed.DatafeedTimeSalesInfoChanged -= _innerDatafeed_OnDatafeedTimeSalesInfoChanged;

            _innerDatafeed.OptionUpdateArgsOnChanged -= innerDatafeed_OnOptionUpdateArgsOnChanged;
            _innerDatafeed.HistogramChanged -= _innerDatafeed_OnPriceHistogramUpdateEventArgs;

            _innerDatafeed.DeInit();

            _rtManager.UnSubscribe2L1Connections(_innerDatafeed);

            // Drops all subscribers held for this datafeed; the sets are then emptied so a later
            // Init starts with nothing subscribed.
            _subscribersPerInstrument.Clear(this);

            _subscribedInstruments4Level1.Clear();
            _subscribedInstruments4Level2.Clear();
            _subscribedInstruments4TimeSales.Clear();
            _subscribedInstruments4Options.Clear();

            // Removes only this datafeed's queue; List.Remove simply returns false when inline
            // mode never added it.
            _messagesToLock.Remove(_innerDatafeed.RequestMessages);

            _messagesLimits.Clear();
        }

        public IDatafeed InnerDatafeed => _innerDatafeed;

        /// <summary>
        /// Asks the inner datafeed for its connection on every read; nothing is cached here.
        /// </summary>
        public AccountConnection InnerConnection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _innerDatafeed.GetConnection(); }
        }

        public IInstrumentsFilter InstrumentsFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _instrumentsFilter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_instrumentsFilter != null)
                {
                    _instrumentsFilter.InstrumentsFilterChanged -= InstrumentsFilter_OnInstrumentsFilterChanged;
                    _instrumentsFilter.SubscribedChanged = null;
                    _instrumentsFilter.Stop(InstrumentsFilterChangedEventSource.Datafeed);
                }

                _instrumentsFilter = value;
                _instrumentsFilter.InstrumentsFilterChanged += InstrumentsFilter_OnInstrumentsFilterChanged;
                _instrumentsFilter.SubscribedChanged = SubscribedChanged;
                _instrumentsFilter.Start(InstrumentsFilterChangedEventSource.Datafeed);
            }
        }

        /// <summary>
        /// Delegates to the manager's static counter over this datafeed's subscriber table.
        /// </summary>
        public int TotalSubscribedInstrumentCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RealtimeManager.TotalSubscribedInstrumentCount(_subscribersPerInstrument); }
        }

        /// <summary>
        /// Each count below scans the whole table and counts instruments with at least one
        /// subscriber of that kind; three instruments with 2, 0 and 1 Level 1 subscribers give 2.
        /// </summary>
        public int L1SubscribedInstrumentCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _subscribersPerInstrument.Count(i => i.L1SubscribersCount > 0); }
        }

        public int L2SubscribedInstrumentCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _subscribersPerInstrument.Count(i => i.L2SubscribersCount > 0); }
        }

        public int TSSubscribedInstrumentCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _subscribersPerInstrument.Count(i => i.TSSubscribersCount > 0); }
        }

        public int SubscribedOptionInstrumentCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _subscribersPerInstrument.Count(i => i.OptionSubscribersCount > 0); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            var aDatafeed = obj as IDatafeed ?? (obj as Datafeed)?.InnerDatafeed;
            return ProcessingQueueManager.DatafeedEquals(aDatafeed, _innerDatafeed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return _innerDatafeed.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return _innerDatafeed.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SubscribeLevel1(IInstrument instrument)
        {
            if (_subscribedInstruments4Level1.Contains(instrument))
            {
                return;
            }

            _subscribedInstruments4Level1.Add(instrument);
            _innerDatafeed.Subscribe(instrument, SubscribeType.Level1, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubscribeType UnSubscribeLevel1(IInstrument instrument)
        {
            var connectionType = _innerDatafeed.UnSubscribe(instrument, SubscribeType.Level1, this);
            _subscribedInstruments4Level1.Remove(instrument);
            return connectionType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SubscribeLevel2(IInstrument instrument)
        {
            if (_subscribedInstruments4Level2.Contains(instrument))
            {
                return;
            }

            _subscribedInstruments4Level2.Add(instrument);
            _innerDatafeed.Subscribe(instrument, SubscribeType.Level2, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubscribeType UnSubscribeLevel2(IInstrument instrument)
        {
            var connectionType = _innerDatafeed.UnSubscribe(instrument, SubscribeType.Level2, this);
            _subscribedInstruments4Level2.Remove(instrument);
            return connectionType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SubscribeTimeSales(IInstrument instrument)
        {
            if (_subscribedInstruments4TimeSales.Contains(instrument))
            {
                return;
            }

            _subscribedInstruments4TimeSales.Add(instrument);
            _innerDatafeed.Subscribe(instrument, SubscribeType.TimeSales, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubscribeType UnSubscribeTimeSales(IInstrument instrument)
        {
            var connectionType = _innerDatafeed.UnSubscribe(instrument, SubscribeType.TimeSales, this);
            _subscribedInstruments4TimeSales.Remove(instrument);
            return connectionType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SubscribeOptionsUpdates(IInstrument instrument)
        {
            if (_subscribedInstruments4Options.Contains(instrument))
            {
                return;
            }

            _subscribedInstruments4Options.Add(instrument);
            _innerDatafeed.Subscribe(instrument, SubscribeType.Options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubscribeType UnSubscribeOptionUpdates(IInstrument instrument)
        {
            var connectionType = _innerDatafeed.UnSubscribe(instrument, SubscribeType.Options);
            _subscribedInstruments4Options.Remove(instrument);
            return connectionType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SubscribePriceHistogram(IInstrument instrument, RealTimeSubscribers.PriceHistogramSubscribersHolder holder)
        {
            if (!holder.PriceHistograms.ContainsKey(instrument))
            {
                holder.PriceHistograms.Add(instrument, null);
                _innerDatafeed.SubscribeHistogram(instrument, holder.Period, holder.PriceType);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnSubscribePriceHistogram(IInstrument instrument, RealTimeSubscribers.PriceHistogramSubscribersHolder holder)
        {
            _innerDatafeed.UnsubscribeHistogram(instrument);
            lock (holder.PriceHistograms)
            {
                holder.PriceHistograms.Remove(instrument);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe2All(RealTimeSubscribers subscriber)
        {
            foreach (var instrument in _instrumentsFilter)
            {

                if (IsSupportedInstrument(instrument))
                {
                    if (subscriber.SubscribeLevel1)
                    {
                        _subscribersPerInstrument.SubscribeLevel1(instrument, subscriber);
                    }

                    if (subscriber.SubscribeLevel2)
                    {
                        _subscribersPerInstrument.SubscribeLevel2(instrument, subscriber);
                    }

                    if (subscriber.SubscribeTimeSales)
                    {
                        _subscribersPerInstrument.SubscribeTimeSales(instrument, subscriber);
                    }

                    if (subscriber.SubscribeOptionsUpdates)
                    {
                        _subscribersPerInstrument.SubscribeOptionUpdates(instrument, subscriber);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnSubscribeFromAll(RealTimeSubscribers subscriber, IInstrument instrument)
        {
            _subscribersPerInstrument.UnSubscribeLevel1(instrument, subscriber);
            _subscribersPerInstrument.UnSubscribeLevel2(instrument, subscriber);
            _subscribersPerInstrument.UnSubscribeTimeSales(instrument, subscriber);
            _subscribersPerInstrument.UnSubscribeOptionUpdates(instrument, subscriber);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProcessRealTimeData()
        {
            if (_rtManager.DebugMessages && _lastProcessRealTimeDataCallTime != default(DateTime))
            {
                var diffTime = DateTime.Now - _lastProcessRealTimeDataCallTime;
                if (_rtManager.DebugValuesPerMillisecond && diffTime.TotalSeconds > 1)
                {
                    SystemLogger.GetInstance.DoLog(string.Format(
                        "ProcessRealTimeData: Last call was {0} sec. ago for datafeed {1}",
                        (int) diffTime.TotalSeconds,
                        _innerDatafeed.Name), this, LogLevel.Warn);
                }
            }

            // Stamped before the work below, so the next gap is measured from the start of this
            // call.
            _lastProcessRealTimeDataCallTime = DateTime.Now;

            // Only inline datafeeds are pumped here; in threaded mode this call does just the
            // timing check. Exceptions are logged and swallowed, so one failing datafeed does not
            // stop Datafeeds.ProcessRealTimeData for the others.
            try
            {
                if (_innerDatafeed.ProcessingRequestMode == RequestMode.Inline)
                {
                    _innerDatafeed.ProcessRequests();
                }
            }
            catch (Exception e)
            {
                RealtimeLogger.GetInstance.DoLog($"Failed ProcessRealTimeData: Datafeed Name: {_innerDatafeed.Name}", this,LogLevel.Error, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDayDataReceived()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessLevel1Quote(Level1Quote a)
        {
            // With PersistentLog on and no debug instrument name set, every quote is logged; with
            // a name set, only quotes whose StrippedName matches. Fields are joined with ';' in
            // invariant culture, and a default Time is written as the text null.
            if (_rtManager.PersistentLog && (RealtimeManager.DebugInstrumentStrippedName == null || a.Instrument.StrippedName.Equals(RealtimeManager.DebugInstrumentStrippedName)))
            {
                string msg = string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}",
                         "L1",
                         (a.Time != default(DateTime)) ? a.Time.ToString("yyyyMMdd HHmmss", CultureInfo.InvariantCulture) : "null",
                         a.LastClose.ToString(CultureInfo.InvariantCulture),
                         a.Instrument.StrippedName,
                         a.Bid.ToString(CultureInfo.InvariantCulture),
                         a.BidSize.ToString(CultureInfo.InvariantCulture),
                         a.Ask.ToString(CultureInfo.InvariantCulture),
                         a.AskSize.ToString(CultureInfo.InvariantCulture),
                         a.Last.ToString(CultureInfo.InvariantCulture),
                         a.LastVolume.ToString(CultureInfo.InvariantCulture),
                         a.Volume.ToString(CultureInfo.InvariantCulture)
                     );

                RealtimeLogger.GetInstance.DoLog(msg, this, LogLevel.Debug);
            }

            // Before all other transformations.
            a.Instrument.LastPriceTime = a.Time;

            // Conversion applies only when the inner datafeed declares an original currency, and
            // only to options whose end currency differs from it.
            if (_innerDatafeed is ICurrencyHolder)
            {
                var currencyHolder = _innerDatafeed as ICurrencyHolder;
                var from = Currencies.GetItem(currencyHolder.OriginalCurrency.ToString());
                var to = Currencies.GetItem(a.Instrument.EndCurrency.ToString());

                if (!from.Equals(to) && a.Instrument.InstrumentType.Equals(InstrumentType.Option))
                {
                    // The rate is the ratio of the two ToEuroPrice(1m) values: if the source gives
                    // 1.2 and the target 0.8, the rate is 1.5 and a bid of 10 becomes 15; strike,
                    // underlying price and tick are scaled by the same factor.
                    var rate = (double)(from.ToEuroPrice(1m) / to.ToEuroPrice(1m));
                    a.LastClose *= rate;
                    a.Last *= rate;
                    a.Ask *= rate;
                    a.Bid *= rate;

                    a.Instrument.StrikePrice *= rate;
                    a.Instrument.UnderlyingLastPrice *= rate;
                    a.Instrument.Tick = (double)(a.Instrument.Tick * rate);
                    // Taken from the already converted Tick, so both stay in the same currency.
                    a.Instrument.StrikeTick = (decimal)a.Instrument.Tick;
                }
            }

            _subscribersPerInstrument.ProcessLevel1Quote(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConvertBasketCurrency(IBasket a)
        {
            if (_innerDatafeed is ICurrencyHolder)
            {
                var currencyHolder = _innerDatafeed as ICurrencyHolder;
                var from = Currencies.GetItem(currencyHolder.OriginalCurrency.ToString());
                var to = Currencies.GetItem(a.Instrument.EndCurrency.ToString());

                if (!from.Equals(to))
                {
                    var rate = (double)(from.ToEuroPrice(1m) / to.ToEuroPrice(1m));
                    a.Instrument.StrikePrice *= rate;
                    a.Instrument.UnderlyingLastPrice *= rate;
                    a.Instrument.Tick *= rate;
                    a.Instrument.StrikeTick = (decimal)a.Instrument.Tick;

                    a.Instrument.Ticks *= rate;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessQuoteForSubscriber(Level1Quote a, RealTimeSubscribers b)
        {
            if (a.Instrument.InstrumentType.Equals(InstrumentType.Index))
            {
                // a.UpdateOnly is false for portfolio updates
                b.ProcessLevel1QuoteSilent(a);
                if (a.UpdateOnly)
                    b.ProcessLevel1Quote(a);
            }
            else
            {
                b.ProcessLevel1Quote(a);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessLevel2Update(DatafeedLevel2Update args)
        {
            _subscribersPerInstrument.ProcessLevel2Update(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTimeSales(DatafeedTimeSalesInfo a)
        {
            _subscribersPerInstrument.ProcessTimeSales(a);

            if (a.Instrument.PersistentTSCacheEnabled)
            {
                a.WriteData();
            }

            if (_rtManager.PersistentLog)
            {
                string msg = string.Format("{0};{1};{2};{3};{4};{5}",
                                "TS",
                                (a.Time != default(DateTime)) ? a.Time.ToString("yyyyMMdd HHmmss", CultureInfo.InvariantCulture) : "null",
                                a.BidCount.ToString(CultureInfo.InvariantCulture),
                                a.AskCount.ToString(CultureInfo.InvariantCulture),
                                a.BidVolume.ToString(CultureInfo.InvariantCulture),
                                a.AskVolume.ToString(CultureInfo.InvariantCulture)
                            );

                RealtimeLogger.GetInstance.DoLog(msg, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPriceHistogramUpdate(PriceHistogramUpdateEventArgs args)
        {
            foreach (var holder in _rtManager.PriceHistogramSubscribersHolders)
            {
                ApplyToHistograms(holder, args, (k, t) => k?.Add(t.Value));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessOptionUpdate(OptionUpdate args)
        {
            _subscribersPerInstrument.ProcessOptionsUpdate(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyToHistograms(RealTimeSubscribers.PriceHistogramSubscribersHolder holder, PriceHistogramUpdateEventArgs args, Action<PriceHistogram, PriceHistogramUpdate?> myAction)
        {
            var histogram = holder.PriceHistograms.Where(i => i.Key.ToString().Equals(args.Tick.SecurityName) && i.Key.Datafeed.Name.Equals(args.Tick.SecurityCategory)).ToArray();

            foreach (var instrument in histogram.Select(i => i.Key))
            {
                if (holder.PriceHistograms.ContainsKey(instrument))
                {
                    var priceHistogram = holder.PriceHistograms[instrument];
                    myAction(priceHistogram, args.Tick);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDayOHLCV(DayOHLCVEventArgs a)
        {
            OnDayDataReceived();
            _subscribersPerInstrument.ProcessDayOHLCVPart(a.Tick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDayOHLCVPart(DayOHLCVPartChangedEventArgs a)
        {
            OnDayDataReceived();
            _subscribersPerInstrument.ProcessDayOHLCVIntradayBar(a.Bar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InnerDatafeed_OnLevel1QuoteChanged(object a, Level1QuoteEventArgs b)
        {
            if (!b.Processed)
            {
                ProcessLevel1Quote(b.Quote);
                b.Processed = true;
            }

            _subscribersPerInstrument.GetHolder(b.Quote.Instrument).HasBeenUpdated = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InnerDatafeed_OnDayOHLCVChanged(object a, DayOHLCVEventArgs b)
        {
            if (!b.Processed)
            {
                ProcessDayOHLCV(b);
                b.Processed = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InnerDatafeed_OnDayOHLCVPartChanged(object a, DayOHLCVPartChangedEventArgs b)
        {
            if (!b.Processed)
            {
                ProcessDayOHLCVPart(b);
                b.Processed = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTimeSalesObject(object args)
        {
            var timeSales = args as DatafeedTimeSalesInfo;
            if (timeSales != null)
            {
                _innerDatafeed_OnDatafeedTimeSalesInfoChanged(null, new DatafeedTimeSalesInfoEventArgs(timeSales));
            }
            else
            {
                RealtimeLogger.GetInstance.DoLog($"_innerDatafeed_OnDatafeedTimeSalesInfoChanged ERROR:  ", this, LogLevel.Error);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _innerDatafeed_OnDatafeedTimeSalesInfoChanged(object a, DatafeedTimeSalesInfoEventArgs b)
        {
            if (b.TimeSalesInfo.FromHistory != true)
            {
                b.TimeSalesInfo.FromHistory = true;
                ProcessTimeSalesObject(b.TimeSalesInfo);
                return;
            }

            if (b != null)
            {
                ProcessTimeSales(b.TimeSalesInfo);
            }
            else
            {
                RealtimeLogger.GetInstance.DoLog($"_innerDatafeed_OnDatafeedTimeSalesInfoChanged ERROR: ", this, LogLevel.Error);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _innerDatafeed_OnDatafeedLevel2UpdateChanged(object a, DatafeedLevel2UpdateEventArgs b)
        {
            ProcessLevel2Update(b.Level2Update);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void innerDatafeed_OnOptionUpdateArgsOnChanged(object a, OptionUpdateArgs b)
        {
            ProcessOptionUpdateReceived(b.OptionUpdate);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessOptionUpdateReceived(OptionUpdate a)
        {
            a.Option.LastPriceTime = a.TimeReceived;
            ProcessOptionUpdate(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _innerDatafeed_OnPriceHistogramUpdateEventArgs(object a, PriceHistogramUpdateEventArgs b)
        {
            ProcessPriceHistogramUpdate(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InnerDatafeedLimitsOverflow(object a, LimitsOverflowEventArgs b)
        {
            _lastDataLimitType = b.LimitType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PushHistoryRequest(IDatafeedHistory _historyProvider, int requestIndex, DatafeedHistoryRequest historyRequest, IBarStore itemA)
        {
            switch (historyRequest.RequestType)
            {
                case HistoryRequestType.ByPeriodAndCount:
                    {
                        // The last tradeable business day is found from the regular session end's
                        // time of day; that day's open and close frame the check below.
                        var businessDayToRequest = itemA.GetLastTradeableBarTime(itemA.RegularSessionEndTime.TimeOfDay,_historyProvider);

                        var sessionOpenForFromTime = itemA.GetOpenTime(businessDayToRequest);
                        var sessionCloseForFromTime = itemA.GetCloseTime(businessDayToRequest);

                        // If the forward intraday sessions are open around FromTime within that
                        // window, the request starts at that day's open with the regular sessions;
                        // otherwise it starts one day after the open of the session found at the
                        // first session hour's open time and keeps the store's own sessions.
                        if (itemA.SessionsContainer.ForwardIntraday.IsOpenAround(sessionOpenForFromTime, sessionCloseForFromTime, historyRequest.FromTime))
                        {
                            historyRequest.FromTime = sessionOpenForFromTime;
                            historyRequest.SessionsContainer = SessionsProvider.RegularSessionContainer;
                        }
                        else
                        {
                            historyRequest.FromTime = itemA.SessionsContainer.ForwardIntraday[itemA.SessionsContainer.ForwardIntraday.SessionHours[0].OpenTime.TimeOfDay].Open.AddDays(+1);
                            historyRequest.SessionsContainer = itemA.SessionsContainer;
                        }

                        break;
                    }
            }

            _historyProvider.MergedBars.PushRequest(_historyProvider, requestIndex, historyRequest, (s, a) => ((SystemBaseData)a).RequestBarData(_historyProvider, s, a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestHistogram(IBarStore itemA, RealTimeSubscribers.PriceHistogramSubscribersHolder priceHistogramHolder)
        {
            itemA.RequestMode = _innerDatafeed.ProcessingRequestMode;

            var endDate = TimeTraveller.GetInstance.Now();

            var startDate = itemA.GetFromHistoryWmDate(endDate, SettingsManager.SettingsInstance.RequestAmountOfHistoricalDataBackwards);

            itemA.AddHistogram(priceHistogramHolder.PriceType, priceHistogramHolder.Period,
                TimeFrame.Default, startDate, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double ConvertPrice(double price, Currencies originalCurrency, ref BasketHolder a)
        {
            var targetCurrency = a.basket.Instrument.EndCurrency;
            double result = CurrencyManager.ConvertCurrency(price,
                originalCurrency,
                targetCurrency, a.basket.Instrument.CurrencySymbol);

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetLotSize(long size, ref BasketHolder a)
        {
            int lotSize;
            if (a.basket.Size >= size)
            {
                lotSize = a.basket.Size;
            }
            else if (a.basket.Instrument.IsForex)
            {
                // Convert.ToInt32 rounds the decimal to the nearest integer, ties to even, and
                // throws OverflowException outside the int range.
                decimal result = a.basket.Instrument.ForexForceLot * 100000;
                lotSize = Convert.ToInt32(result);
            }
            else if (a.basket.Instrument.InstrumentType == InstrumentType.Unknown)
            {
                lotSize = (int)size;
            }
            else if (a.basket.Instrument.InstrumentType == InstrumentType.Cfd)
            {
                lotSize = (int)size;
            }
            else
            {
                decimal result = Math.Max(a.basket.Instrument.ForceLot, 1) * a.basket.Instrument.TradingOptions.MinimumTradableSize;
                lotSize = Convert.ToInt32(result);
            }

            return lotSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidPrice(double price)
        {
            if (double.IsNaN(price)) return false;
            if (double.IsInfinity(price)) return false;
            return true;
        }

        /// <summary>
        /// Wraps the basket so the helpers above can take it by ref.
        /// </summary>
        private struct BasketHolder
        {
            public IBasket basket;
        }
    }

    /// <summary>
    /// Container class to store all our datafeeds in a list for comfort
    /// </summary>
    internal sealed class Datafeeds : IEnumerable<Datafeed>, IEnumerable, ICloneable
    {
        /// <summary>
        /// Keeps addition order; Clear disposes in the reverse of it.
        /// </summary>
        private readonly List<Datafeed> _datafeeds = new List<Datafeed>();

        public Datafeeds() { }

        public object Clone()
        {
            var clone = new Datafeeds();
            clone._datafeeds.AddRange(_datafeeds);
            return clone;
        }

        public void Add(Datafeed datafeed)
        {
            _datafeeds.Add(datafeed);
        }

        public bool Remove(Datafeed datafeed)
        {
            var result = _datafeeds.Remove(datafeed);

            if (datafeed.InnerDatafeed.Connection != null)
            {
                datafeed.InnerDatafeed.Connection.Dispose();
                datafeed.InnerDatafeed.Connection = null;
            }
            datafeed.Dispose();

            return result;
        }

        public void Clear()
        {
            _datafeeds.Reverse();
            foreach (var datafeed in _datafeeds)
            {
                if (datafeed.InnerDatafeed.Connection != null)
                {
                    datafeed.InnerDatafeed.Connection.Dispose();
                    datafeed.InnerDatafeed.Connection = null;
                }
                datafeed.Dispose();
            }

            _datafeeds.Clear();
        }

        public bool Constains(Datafeed datafeed)
        {
            return _datafeeds.Contains(datafeed);
        }

        public bool Contains(IInstrumentsFilter filter)
        {

            var result = this.FirstOrDefault(o => o.InstrumentsFilter.Equals(filter));
            if(result == null)
            {
                foreach(var d in this)
                {
                    foreach(var s in d.InstrumentsFilter)
                    {
                        if (s.UnderlyingRolledInstrument != null && s.UnderlyingRolledInstrument.Equals(filter))
                        {
                            return true;
                        }
                    }
                }
            }

            return result != null;
        }

        public bool Constains(IDatafeed datafeed)
        {
            return this.FirstOrDefault(o => o.Equals(datafeed)) != null;
        }

        public Datafeed GetDatafeed4Instrument(IInstrument instrument, bool checkTradeableInstruments = true)
        {
            return (from datafeed in this
                    from instrumentX in checkTradeableInstruments ? datafeed.InnerDatafeed.TradableInstruments : datafeed.InnerDatafeed.Instruments
                    where instrumentX.Equals(instrument)
                    select datafeed).FirstOrDefault();
        }

        public T GetDatafeed4Instrument<T>(IInstrument instrument, bool checkTradeableInstruments = true) where T : class
        {
            return GetDatafeed4Instrument(instrument, checkTradeableInstruments)?.InnerDatafeed as T;
        }

        public InstrumentTypes GetDatafeedInstrumentTypes(IDatafeed datafeed)
        {
            Datafeed df = GetDatafeed(datafeed);
            // Uses the type of the first filter instrument; returns the default type when the
            // filter is empty or no datafeed matches.
            return (InstrumentTypes)(df?.InstrumentsFilter.FirstOrDefault()?.InstrumentType ?? default(InstrumentType));
        }

        public Datafeed GetDatafeed(IDatafeed datafeed)
        {
            return this.FirstOrDefault(datafeedX => datafeedX.Equals(datafeed));
        }

        public void ProcessRealTimeData()
        {
            foreach (var datafeed in this)
            {
                datafeed.ProcessRealTimeData();
            }
        }

        public IEnumerator<Datafeed> GetEnumerator()
        {
            return _datafeeds.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
