/*
 * Adapts a shared streaming feed singleton and a history connector to the plugin's datafeed
 * interfaces. Initialize must run first, because it stores the connect parameters that Connect and
 * Disconnect switch on. Connect_dxFeed starts the singleton, copies the candle settings into it
 * and attaches the connection and market-data handlers. OnMarketData then fans each stream
 * response out as Level 1 quotes, time-and-sales items and Level 2 updates to the matching
 * instruments on the shared watch list, remembering the last candle close per symbol. The
 * subscribe methods add instruments to that watch list and their symbols to the stream, while
 * history, tick and ask-bid requests go to historyConnector under ids that the stop methods reuse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Helper;
using ValbeZa.RalvoZa.Helper;
using ValbeZa.RalvoZa.Helper.dxFeed;
using ValbeZa.RalvoZa.Impl;

namespace ValbeZa.RalvoZa
{
    public partial class RalvoZaDatafeed : DatafeedBase
                                        , IDatafeedHistory
                                        , IDatafeedConnection
                                        , IDatafeedTicks
                                        , IDatafeedLevel1
                                        , IDatafeedLevel2
                                        , IDatafeedTimeSales
                                        , IDatafeedAskBidHistory
    {
        /// <summary>
        /// Backing field of ConnectionStatus; Connect, Disconnect and the connection handler all
        /// write through the property so that listeners are notified.
        /// </summary>
        private DatafeedConnectionStatus connectionStatus;
        /// <summary>
        /// Set by Initialize; Connect and Disconnect read ConnectionType from it, so neither can
        /// run before Initialize.
        /// </summary>
        private RalvoZaConnectParameters connectParams;
        private HistoryConnector historyConnector;
        /// <summary>
        /// Holds the last candle close price, the local time it was stored and that candle's time,
        /// keyed by stream symbol; OnMarketData hands the entry to the converter with each new
        /// candle and replaces it only when the close changes.
        /// </summary>
        private readonly Dictionary<string, RtData> lastCandles = new Dictionary<string, RtData>();

        public override DatafeedConnectionStatus ConnectionStatus
        {
            get => connectionStatus;
            // A change of status is told through ConnectionStatusChanged.
            protected set
            {
                // An unchanged value returns early, so repeated Connected or Disconnected
                // assignments from Connect and the connection handler raise no duplicate event.
                if (connectionStatus == value)
                    return;
                connectionStatus = value;
                ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        
        public override event EventHandler<EventArgs> ConnectionStatusChanged;


        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
#pragma warning restore 67
        #region Level 1

        /// <summary>
        /// Level 1 quote changed.
        /// </summary>
        public event EventHandler<Level1QuoteEventArgs> NewQuote;

        /// <summary>
        /// Gets called if there is a new day ohlcv available.
        /// </summary>
        /// <remarks>
        /// In resulting day ohlcv, open price = DayOpen property, low price = DayLow, high price = DayHigh, close price = BestAsk, Volume = DailyVolume
        /// </remarks>
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;

        /// <summary>
        /// Gets called if a part of the day ohlcv changed.
        /// </summary>
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        #endregion

        #region Level 2

        /// <summary>
        /// Level 2 quote changed.
        /// </summary>
        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;

        #endregion

        #region Time Sales

        /// <summary>
        /// Time Sales info changed.
        /// </summary>
        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem;

        #endregion

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            // Null parameters throw immediately rather than failing later inside Connect.
            if (connectParams == null)
            {
                throw new ArgumentNullException("connectParams", "Connect parameter can not be NULL");
            }

            // Parameters of another type are wrapped in a new RalvoZaConnectParameters built from
            // them, so later code can read the plugin-specific settings either way; the datafeed
            // settings are loaded only after the parameters are stored.
            this.connectParams = connectParams as RalvoZaConnectParameters ?? new RalvoZaConnectParameters(connectParams);
            this.LoadDatafeedSettings();
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            // dxFeed and Default take the same path; any other connection type throws
            // ArgumentOutOfRangeException.
            switch (this.connectParams.ConnectionType)
            {

                case ConnectionType.dxFeed:
                case ConnectionType.Default: ConnectionStatus = Connect_dxFeed(cancellationToken);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected DatafeedConnectionStatus Connect_dxFeed(AlroniaCancellationToken cancellationToken)
        {
            // Start and the handler subscription both go through the shared singleton, so each
            // handler is removed before it is added again.
            dxFeedManager.Instance.Start();
            dxFeedManager.Instance.IsConnectedChanged -= DxFeedEnabler_IsConnectedChanged;
            dxFeedManager.Instance.IsConnectedChanged += DxFeedEnabler_IsConnectedChanged;

            // The candle price type and the recalculation flags are copied on every connect,
            // overwriting whatever an earlier connect set on the shared singleton.
            dxFeedManager.Instance.DataFeed.CandlePriceType = this.connectParams.CandlesPriceType;
            dxFeedManager.Instance.DataFeed.RecalculateCandlesLog =
                this.connectParams.RecalculateCandlesLogOnConnection;
            dxFeedManager.Instance.DataFeed.RecalculateCandlesDayly =
                this.connectParams.RecalculateCandlesDaylyOnConnection;
            dxFeedManager.Instance.DataFeed.BeforeReset -= OnBeforeResetSubscription;
            dxFeedManager.Instance.DataFeed.BeforeReset += OnBeforeResetSubscription;
            dxFeedManager.Instance.DataFeed.MarketData -= OnMarketData;
            dxFeedManager.Instance.DataFeed.MarketData += OnMarketData;
            Converter.Init(this, dxFeedManager.Instance.Settings);


            // Connected is returned as soon as the handlers are attached; later changes arrive
            // through DxFeedEnabler_IsConnectedChanged.
            return ValbeZa.Plugins.DatafeedConnectionStatus.Connected;
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            // Same switch as Connect: dxFeed and Default share one path, and other types throw.
            switch (this.connectParams.ConnectionType)
            {
                case ConnectionType.dxFeed:
                case ConnectionType.Default: Disconnect_dxFeed();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected void Disconnect_dxFeed()
        {
            // The handlers are detached before Stop, so events raised during shutdown no longer
            // reach this instance; setting Disconnected afterwards raises ConnectionStatusChanged
            // only if the status was something else.
            dxFeedManager.Instance.IsConnectedChanged -= DxFeedEnabler_IsConnectedChanged;
            dxFeedManager.Instance.DataFeed.BeforeReset -= OnBeforeResetSubscription;
            dxFeedManager.Instance.DataFeed.MarketData -= OnMarketData;
            dxFeedManager.Instance.Stop();
            ConnectionStatus = DatafeedConnectionStatus.Disconnected;
        }

        #region subscribing

        internal void LogException(Exception ex)
        {
        }

        public void TraceApiLogSafe(string msg, params object[] p)
        {
            // Formatting happens only when arguments are given, so a message containing braces and
            // no arguments is written unchanged. When tracing is off or there are no parameters,
            // an Info entry with a stack trace goes to Logfile instead. Any exception, including a
            // format mismatch, is swallowed.
            try
            {
                if (connectParams?.ConnectionSettings != null &&
                    connectParams.ConnectionSettings.EnableDataFeedTraceFile)
                {
                    if (p != null && p.Length > 0)
                        msg = string.Format(msg, p);

                    connectParams.ConnectionSettings.WriteTraceS(msg);
                }
                else
                {
                    Logfile.Log("", LogLevel.Info, new StackTrace(true));
                }
            }
            catch
            {
            }
        }
        #endregion

        #region History Download

        public DatafeedHistoryRequest ConvertToSupportedRequest(
            DatafeedHistoryRequest request)
        {
            // The connector's answer is returned unchanged.
            return historyConnector.ConvertToSupportedRequest(request);
        }

        /// <summary>
        /// The bars come from the service's REST history: its prices of the request's range, in bars of its time frame.
        /// </summary>
        public void AsyncGetHistory(int requestId,
            DatafeedHistoryRequest request,
            DatafeedHistoryBarsCallback callback)
        {
            // The connector's callback receives only the bars; the lambda adds this datafeed, the
            // id and the original request for the caller, and a null callback discards the result.
            historyConnector.RequestBars(requestId, request, bars => callback?.Invoke(this, requestId, request, bars));
        }

        public void StopAsyncGet(int requestId)
        {
            // Bar, tick and ask-bid requests are all stopped through this one connector call by
            // id.
            historyConnector.StopRequest(requestId);
        }
        #endregion

        #region Datafeed limitations

        public DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        #endregion
        #region Ticks

        public OpenPriceStrategy OpenPriceStrategy
        {
            get
            {
                // Fixed at Disabled, regardless of the connect parameters.
                return OpenPriceStrategy.Disabled;
            }
        }

        public void AsyncGetTicks(int requestId,
        IInstrument instrument,
        DateTime fromDateTime,
        DateTime toDateTime,
        DatafeedHistoryTicksCallback callback)
        {
            // As with bars, the lambda adds this datafeed and the id, and a null callback discards
            // the ticks.
            historyConnector.RequestTicks(requestId, instrument, fromDateTime, toDateTime, ticks => callback?.Invoke(this, requestId, ticks));
        }

        public void StopAsyncGetTicks(int requestId)
        {
            historyConnector.StopRequest(requestId);
        }

        #endregion

        #region Level 1

        /// <summary>
        /// Subscribe instrument for Level 1
        /// </summary>
        /// <param name="instrument"></param>
        public void Subscribe(Instrument instrument)
        {
            // The instrument joins the shared watch list under this datafeed's name, which
            // Subscribed later filters by, and its symbol is subscribed for quote events.
            Helper.DatafeedManager.Instance.Watch(instrument, DatafeedName);
            dxFeedManager.Instance.DataFeed.Subscribe(instrument.Symbol, dxFeedEventType.Quote);
        }

        /// <summary>
        /// Unsubscribe Level 1 instrument.
        /// </summary>s
        /// <returns>
        /// Updated subscription status.
        /// </returns>
        public SubscribeType UnSubscribe(Instrument instrument)
        {
            // Always reports SubscribeType.None, whatever other subscriptions remain for the
            // instrument.
            Helper.DatafeedManager.Instance.Unwatch(instrument, DatafeedName);
            dxFeedManager.Instance.DataFeed.Unsubscribe(instrument.Symbol, dxFeedEventType.Quote);
            return SubscribeType.None;
        }

        #endregion

        #region Level 2

        /// <summary>
        /// Subscribe instrument for Level 2.
        /// </summary>
        /// <param name="instrument"></param>
        public void SubscribeLevel2(Instrument instrument)
        {
            // Same pattern as Subscribe, but for order events, which OnMarketData turns into Level
            // 2 updates.
            Helper.DatafeedManager.Instance.Watch(instrument, DatafeedName);
            dxFeedManager.Instance.DataFeed.Subscribe(instrument.Symbol, dxFeedEventType.Order);
        }

        /// <summary>
        /// Unsubscribe instrument from Level 2.
        /// </summary>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            // Always reports SubscribeType.None, as the Level 1 unsubscribe does.
            Helper.DatafeedManager.Instance.Unwatch(instrument, DatafeedName);
            dxFeedManager.Instance.DataFeed.Unsubscribe(instrument.Symbol, dxFeedEventType.Order);
            return SubscribeType.None;
        }

        #endregion
        #region Time Sales

        /// <summary>
        /// Subscribe instrument for Time Sales.
        /// </summary>
        /// <param name="instrument"></param>
        public void SubscribeTimeSales(Instrument instrument)
        {
            // Same pattern as Subscribe, for trade events that become time-and-sales items.
            Helper.DatafeedManager.Instance.Watch(instrument, DatafeedName);
            dxFeedManager.Instance.DataFeed.Subscribe(instrument.Symbol, dxFeedEventType.TimeAndSale);
        }

        /// <summary>
        /// Unsubscribe instrument from Time Sales.
        /// </summary>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public SubscribeType UnsubscribeTimeSales(Instrument instrument)
        {
            Helper.DatafeedManager.Instance.Unwatch(instrument, DatafeedName);
            dxFeedManager.Instance.DataFeed.Unsubscribe(instrument.Symbol, dxFeedEventType.TimeAndSale);
            return SubscribeType.None;
        }

        #endregion
        #region AskBid History
        /// <summary>
        /// Requests ask bid history data in specified date range.
        /// </summary>
        /// <param name="requestId">A unique identifier of the request.</param>
        /// <param name="request">Request parameters.</param>
        /// <returns>Asynchronous awaitable operation (<seealso cref="Task"/>).</returns>
        public Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request)
        {
            // The connector's task is returned directly, so its faults and cancellation surface to
            // the awaiting caller.
            return historyConnector.AsyncGetAskBidHistory(requestId, request);
        }
        /// <summary>
        /// Stops <see cref="AsyncGetHistory">asynchronous history calculation.</see>
        /// </summary>
        /// <param name="requestId">Identifier of the request to stop.</param>
        public void StopGetAskBidHistory(int requestId)
        {
            historyConnector.StopRequest(requestId);
        }
        #endregion

        #region Feed Event Handlers

        private void DxFeedEnabler_IsConnectedChanged(object sender, EventArgs e)
        {
            // The status is read from the feed rather than from the event arguments, so each
            // notification sets Connected or Disconnected from the feed's current state.
            this.ConnectionStatus = dxFeedManager.Instance.DataFeed.IsConnected ? DatafeedConnectionStatus.Connected : DatafeedConnectionStatus.Disconnected;
        }

        private void OnBeforeResetSubscription(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each quote and candle of a stream event becomes a Level 1 quote of the subscribed instruments of its symbol,
        /// each trade a time-and-sales item and each order a Level 2 update of them.
        /// </summary>
        private void OnMarketData(object sender, MarketDataResponse response)
        {
            // A missing dictionary is treated as empty, so a response may carry any mix of event
            // kinds. Quotes are converted without prior candle data.
            foreach (var item in response.Quote ?? new Dictionary<string, dxQuote>())
                RaiseQuotes(item.Key, Converter.ToL1Quote(item.Value, null));
            foreach (var item in response.Candle ?? new Dictionary<string, List<dxCandle>>())
                foreach (var candle in item.Value)
                {
                    // The stored entry is read before conversion and updated afterwards, so the
                    // converter sees the previous close, not this candle's; it is null for a
                    // symbol's first candle. Example: closes 10, 10, 11 store 10 once, keep that
                    // entry for the second candle, then replace it with 11.
                    lastCandles.TryGetValue(item.Key, out var data);
                    RaiseQuotes(item.Key, Converter.ToL1Quote(candle, data));
                    if (data == null || data.LastClosePrice != candle.closePrice.mDoubleValue)
                        lastCandles[item.Key] = new RtData
                        {
                            LastClosePrice = candle.closePrice.mDoubleValue,
                            LastClosePriceTime = DateTime.Now,
                            Timestamp = candle.time.mDateTimeValue
                        };
                }
            // Each trade is converted once against all subscribed instruments of its symbol, and
            // every resulting item is raised as a separate event.
            foreach (var item in response.TimeAndSale ?? new Dictionary<string, List<dxTimeAndSale>>())
                foreach (var trade in item.Value)
                    foreach (var info in Converter.ToTimeAndSales(trade, Subscribed(item.Key)))
                        NewTimeSalesItem?.Invoke(this, new DatafeedTimeSalesInfoEventArgs(info));
            // One Level 2 update is raised per order per subscribed instrument, so two watched
            // instruments with the same symbol double the events.
            foreach (var item in response.Order ?? new Dictionary<string, List<dxOrder>>())
                foreach (var order in item.Value)
                    foreach (var instrument in Subscribed(item.Key))
                        NewLevel2Update?.Invoke(this, new DatafeedLevel2UpdateEventArgs(Converter.ToL2Update(order, instrument)));
        }

        /// <summary>
        /// ToList reads the watch list once per call; an instrument must match the symbol and also
        /// support this datafeed.
        /// </summary>
        private IEnumerable<IInstrument> Subscribed(string symbol) =>
            Helper.DatafeedManager.Instance.WatchList.Where(i => i.Symbol == symbol && i.InstrumentSupportsFeed(DatafeedName)).ToList();

        private void RaiseQuotes(string symbol, IEnumerable<PersistentLevel1Quote> quotes)
        {
            // Converted quotes whose instrument symbol differs from the stream key are dropped
            // before raising.
            foreach (var quote in quotes.Where(q => q.Instrument.Symbol == symbol))
                NewQuote?.Invoke(this, new Level1QuoteEventArgs(quote));
        }

        #endregion

        private async Task<bool> asyncConnectToTws()
        {
            return false;
        }
    }
}
