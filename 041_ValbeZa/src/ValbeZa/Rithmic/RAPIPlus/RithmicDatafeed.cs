/*
 * Adapts the Rithmic REngine API to the platform's datafeed interfaces for connection, market data
 * subscriptions, order entry, cancellation, positions, history and option parameters. Connect
 * builds the engine, starts the login and then polls ConnectionStatus until a login callback
 * raises it to Initialized. EngineOnLoginComplete wires the order controller callbacks, loads
 * accounts and starts a second login through the login manager, whose callbacks keep moving
 * ConnectionStatus. Each subscription method updates a per-instrument flag through
 * MarkSubscription and then asks LevelSubscription for the flags of whatever feeds are still
 * active. Orders move through the pending, modified-pending, phantom and working collections and
 * _orderMapping. Positions are rebuilt from PnL requests and held in _positionsCache between
 * GetOpenedPositions and GetPositionsUpdate.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Rithmic.RAPIPlus.Runner;
using com.omnesys.rapi;
using IDatafeedBrands = ValbeZa.Plugins.Datafeeds.IDatafeedBrands;
using AccountType = com.omnesys.rapi.AccountType;
using LimitOrderParams = com.omnesys.rapi.LimitOrderParams;
using MarketOrderParams = com.omnesys.rapi.MarketOrderParams;
using ModifyLimitOrderParams = com.omnesys.rapi.ModifyLimitOrderParams;
using OrderSide = com.omnesys.rapi.OrderSide;
using OrderStatus = com.omnesys.rapi.OrderStatus;
using OrderType = com.omnesys.rapi.OrderType;
using PositionType = ValbeZa.Plugins.PositionType;
using REngine = com.omnesys.rapi.REngine;
using REngineParams = com.omnesys.rapi.REngineParams;
using REngine_OrderController = com.omnesys.rapi.REngine_OrderController;
using RResponse = com.omnesys.rapi.RResponse;
using SecondaryExchange = com.omnesys.rapi.SecondaryExchange;
using username = ValbeZa.Rithmic.RAPIPlus.RithmicApiParams.username;

namespace ValbeZa.Rithmic.RAPIPlus
{
    public sealed partial class RithmicDatafeed : DatafeedBase, IDatafeedConnection,
        IDatafeedLevel1, IDatafeedLevel2,
        IDatafeedTimeSales,
        IDatafeedHistory,
        IDatafeedTicks, IDatafeedOrders, IDatafeedPositionsUpdater, IDatafeedPositions,
        IDatafeedAskBidHistory, IDatafeedOptionInstruments,
        IDatafeedBrands
    {
        /// <summary>
        /// Futures month letters in calendar order, so index 0 is January's F and index 11 is
        /// December's Z.
        /// </summary>
        private static readonly string[] MonthCodesStartF = { "F", "G", "H", "J", "K", "M", "N", "Q", "U", "V", "X", "Z" };
        /// <summary>
        /// The same twelve letters rotated by one place: index 0 holds February's G and F moves to
        /// index 11.
        /// </summary>
        private static readonly string[] MonthCodesStartG = { "G", "H", "J", "K", "M", "N", "Q", "U", "V", "X", "Z", "F" };

        #region Settings

        /// <summary>
        /// Built by Initialize from the connect parameters; Connect reads Server, TraceLevel and
        /// DataType from it, so Initialize has to run before Connect.
        /// </summary>
        private RithmicSettings Settings { get; set; }

        #endregion

        #region Connection Status

        /// <summary>
        /// The setter goes through SetConnectionStatus, and WaitForSetState polls this getter, so a
        /// login callback on any thread that assigns a status at or above Initialized is what
        /// releases the blocked Connect.
        /// </summary>
        public override DatafeedConnectionStatus ConnectionStatus
        {
            get => connectionStatus;
            protected set => SetConnectionStatus(value);
        }

        #endregion

        #region Datafeed Events

        /// <summary>
        /// Each event here keeps its handlers in a private delegate field, and the datafeed raises
        /// the event by invoking that field.
        /// </summary>
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow
        {
            add { _limitsOverflow += value; }
            remove { _limitsOverflow -= value; }
        }

        public override event EventHandler<EventArgs> ConnectionStatusChanged
        {
            add { _connectionStatusChanged += value; }
            remove { _connectionStatusChanged -= value; }
        }

        public override event EventHandler<EventArgs> ReconnectRequested
        {
            add { _reconnectRequested += value; }
            remove { _reconnectRequested -= value; }
        }

        #endregion

        #region Datafeed

        /// <summary>
        /// Stores the parameters and derives Settings from them; nothing touches the engine yet.
        /// </summary>
        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams;
            Settings = new RithmicSettings(connectParams);
        }

        /// <summary>
        /// A new parameter object is built on every read, so the engine gets the current Config
        /// paths. Logs and data go under Config.LogDirectory, the protocol folder is built with a
        /// backslash and ends in one, SSL is on and the proxy is off.
        /// </summary>
        private RithmicApiParams RithmicParams
        {
            get => new RithmicApiParams
            {
                info = new username
                {
                    adapterName = "RAPIPlus",
                    appName = "ValbeZa",
                    appVersion = "5900 April 2023"
                },
                logFilePath = Path.Combine(Config.LogDirectory, "RithmicRapiPlus.log"),
                dataPath = Path.Combine(Config.LogDirectory, "Data"),
                transportLogFile = Path.Combine(Config.LogDirectory, "RithmicTransport.log"),
                messageLogFile = null,
                protocolPath = Config.DatafeedDirectory + @"\RithmicRAPIPlus\protocol\",
                proxyMode = false,
                proxyAddress = null,
                proxyPort = 0,
                useSSL = true,
                apiCommThreadAffinity = null,
                apiCommLogFile = null,
                apiReceiverThreadAffinity = null,
                apiReceiverLogFile = null
            };
        }
        /// <summary>
        /// Builds the engine, starts the login and blocks in WaitForSetState until a login callback
        /// sets Initialized or the token is cancelled. After login it subscribes to changes in the
        /// callback handler's available instruments.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            string e = "";
            // The suffix string e is appended to the last banner line only when the live server
            // environment is selected.
            if (Settings.Server == RithmicServerEnvironment.Live)
            {
                e = "LOB Demo";
            }

            TraceInfoAscii(
                "\r\n" +
                "           _   _    _____       _____   _____        _   _____   _______   _____    _____   _    _ \r\n" +
                "     /\\   | | | |  / ____|     |_   _| |  __ \\      | | |  __ \\ |__   __| |  __ \\  |_   _| | |  | |\r\n" +
                "    /  \\  | |_| | | |  __        | |   | |__) |   __| | | |__) |   | |    | |__) |   | |   | |  | |\r\n" +
                "   / /\\ \\ |  _  | | | |_ |       | |   |  _  /   / _` | |  ___/    | |    |  _  /    | |   | |  | |\r\n" +
                "  / ____ \\| | | | | |__| |      _| |_  | | \\ \\  | (_| | | |        | |    | | \\ \\   _| |_  | |__| |\r\n" +
                " /_/    \\_\\_| |_|  \\_____|     |_____| |_|  \\_\\  \\__,_| |_|        |_|    |_|  \\_\\ |_____|  \\____/  " + e +
                "\r\n");

            // debug settings
            TraceInfo("TraceLevel: {0}", Settings.TraceLevel);
            // The trace level is applied to the library before the engine is built, so engine
            // construction is already traced at the chosen level.
            Library.Instance.Trace = Settings.TraceLevel;
            Library.Instance.PersistentTrace = false;

            TraceInfo($"Environment: {Settings.Server}");
            TraceInfo($"Symbology: {Settings.DataType}");

            InitializeApi();

            // If the REngine constructor throws, the exception is logged, the status becomes
            // Disconnected and _api stays null, which is what the check below relies on.
            ExecuteNativeCall("InitializeApiSession", () =>
            {
                try
                {
                    _api = new REngine(RithmicParams);
                    // _engine and _api refer to the same instance; login events are attached
                    // through _engine and order calls go through _api.
                    _engine = _api;
                    TraceInfo("REngine version: {0}", _api.GetVersion());
                    IsMDInitialized = true;
                    IsOrderInitialized = true;
                }
                catch (Exception ex)
                {
                    TraceException($"API initalize error: {ex}");
                    ConnectionStatus = DatafeedConnectionStatus.Disconnected;
                }
            });

            TraceInfo("API Session is not initialized -> Initialize");

            // Stops here when engine construction failed, so no login is attempted on a null
            // engine.
            if (_api == null)
            {
                TraceException("Cannot perform connect for ValbeZa RithmicRAPIPlus datafeed if API is not initialized!");
                return;
            }

            // The loginComplete handler is attached before beginLogin so that a quick completion
            // is not missed. The lambda then blocks on WaitForSetState.
            ExecuteNativeCall("Connect", () =>
            {
                _engine.loginComplete += EngineOnLoginComplete;
                _engine.beginLogin();

                TraceInfo("logging in ...");

                // A token that is already cancelled right after beginLogin skips the wait and the
                // cleanup below.
                if (cancellationToken != null && cancellationToken.IsCancellationRequested)
                    return;

                WaitForSetState(cancellationToken);

                // Returns normally when there is no token or it was not cancelled, which means the
                // wait ended because the status reached Initialized.
                if (cancellationToken == null || !cancellationToken.IsCancellationRequested)
                    return;

                // Only a cancelled wait reaches here: state is cleared, the status falls back to
                // Disconnected and the token is marked as no longer connecting.
                Clear();
                ConnectionStatus = DatafeedConnectionStatus.Disconnected;
                if (cancellationToken != null)
                    cancellationToken.IsConnecting = false;
                // The token is cancelled at this point, so this raises an
                // OperationCanceledException from inside the native call.
                cancellationToken.Token.ThrowIfCancellationRequested();
            }, true, Library.Instance.MarketOrderRouting.WaitForSetState);

            // Removing the handler before adding it keeps exactly one subscription on the shared
            // callback handler, however many times Connect runs.
            var callbackHandler = RithmicDatafeedCallbacks.RithmicCallbackHandler.Instance;
            if (callbackHandler != null)
            {
                callbackHandler.AvailableInstruments.CollectionChanged -= SubscribeAvailableInstrumentsOnCollectionChanged;
                callbackHandler.AvailableInstruments.CollectionChanged += SubscribeAvailableInstrumentsOnCollectionChanged;
            }
        }

        /// <summary>
        /// Copies the contract specification of a changed instrument onto the mapped instrument
        /// that has the same full name and instrument type. Nothing is copied when the incoming
        /// specification is not active, because that condition is checked for every candidate.
        /// </summary>
        private void SubscribeAvailableInstrumentsOnCollectionChanged(object sender, InstrumentChangedEventArgs eventArgs)
        {
            if (eventArgs.Instrument == null)
                return;

            // The mapping is looked up by full name, and the first entry whose instrument type
            // matches is the one that gets updated.
            var isolatedMapped = _instrumentMapping[eventArgs.Instrument.ContractSpecification.FullName].OfType<MappedInstrument>()
                .FirstOrDefault(mappedInstrument => mappedInstrument.Instrument.InstrumentType.Equals(eventArgs.Instrument.InstrumentType)
                                                    && eventArgs.Instrument.ContractSpecification.IsActive);

            if (isolatedMapped == null)
                return;

            isolatedMapped.Instrument.ContractSpecification = eventArgs.Instrument.ContractSpecification;
        }

        private void TraceError(Exception exception)
        {
            TraceException($"Exception caught while connecting: {exception}");
        }

        /// <summary>
        /// Polls every 100 ms with no timeout, relying on the order of the status enum: any status
        /// at or above Initialized ends the loop. Only such a status or a cancelled token releases
        /// it.
        /// </summary>
        private void WaitForSetState(AlroniaCancellationToken cancellationToken)
        {
            while (ConnectionStatus < DatafeedConnectionStatus.Initialized)
            {
                if (cancellationToken != null && cancellationToken.IsCancellationRequested)
                    return;
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Ends the engine, clears local state and terminates the API. The status is set to
        /// Disconnected whatever happens during cleanup.
        /// </summary>
        public override void Disconnect(bool isManualDisconnect)
        {
            // With no engine there is nothing to shut down, and the status is left as it is.
            if (_api == null)
                return;
            // The engine is ended before ClearState, so no further callbacks are expected to touch
            // the collections while they are being cleared.
            _api.endEngine();
            TraceInfo("Rithmic API Session is shutting down ...");
            try
            {

                ClearState();

                if (ConnectionStatus != DatafeedConnectionStatus.Disconnected)
                    TraceInfo("Starting shutdown ...");
            }
            catch (Exception exception)
            {
                TraceException($"Exception caught while disconnecting: {exception}");
            }
            finally
            {
                // terminateApi runs in the finally block with its exceptions swallowed, so
                // Disconnected is always set even if termination fails.
                try { _api.terminateApi(); } catch { /* no-op */ }
                ConnectionStatus = DatafeedConnectionStatus.Disconnected;
            }
            // No bar data types are reported once disconnected.
            AvailableDataTypes = new BarDataTypes[0];
        }

        public IEnumerable<ConnectionBrandDescription> Brands => EnabledBrands;

        #endregion

        #region Level 1 Quote

        /// <summary>
        /// Occurs when a new quote is available.
        /// </summary>
        public event EventHandler<Level1QuoteEventArgs> NewQuote
        {
            add { _newQuote += value; }
            remove { _newQuote -= value; }
        }

        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged
        {
            add { _dayOhlcvPartChanged += value; }
            remove { _dayOhlcvPartChanged -= value; }
        }

        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged
        {
            add { _dayOhlcvChanged += value; }
            remove { _dayOhlcvChanged -= value; }
        }


        /// <summary>
        /// Subscribes top-of-book quotes with Level1 depth-by-last-trade handling and marks the
        /// instrument as Level1-subscribed. A null instrument is logged and ignored.
        /// </summary>
        public void Subscribe(Instrument instrument)
        {
            if (instrument == null)
            {
                TraceException("Cannot subscribe Level1 for null instrument!");
                return;
            }

            var mappedInstrument = InstrumentMapping(instrument);

            // When Level1 is already on, the Level1 request is only re-sent if Level2 or
            // Time&Sales is also active for the instrument; otherwise nothing changes.
            if (IsSubscribed(instrument))
            {
                TraceInfo($"{instrument}: Level1 is already subscribed!");

                if (MarketDataSubscription(instrument, SubscribeType.Level2) || MarketDataSubscription(instrument, SubscribeType.TimeAndSales))
                    LevelSubscription(mappedInstrument, SubscriptionFlags.TopOfBook, QuoteHandling.Level1QuoteHolder.DepthByLTT);

                return;
            }

            TraceInfo($"{instrument}: Level1 receiving quote starting.");
            // The flag is set before the native request, so any later unsubscribe of another feed
            // already sees Level1 as active and falls back to it.
            MarkSubscription(instrument, SubscribeType.Level1, true);
            LevelSubscription(mappedInstrument, SubscriptionFlags.TopOfBook, QuoteHandling.Level1QuoteHolder.DepthByLTT);
        }
        /// <summary>
        /// Clears the Level1 flag and re-requests data for whichever feed remains, returning that
        /// feed. Level2 is checked before Time&amp;Sales: with Level1 and Time&amp;Sales on, this
        /// keeps TopOfBook with no Level1 holder and returns TimeAndSales.
        /// </summary>
        public SubscribeType UnSubscribe(Instrument instrument)
        {
            if (instrument == null)
            {
                TraceException("Cannot unsubscribe Level1 for null instrument!");
                return SubscribeType.None;
            }

            var mappedInstrument = InstrumentMapping(instrument);
            // The Level1 flag is cleared first so the checks below see only the other feeds.
            MarkSubscription(instrument, SubscribeType.Level1, false);


            if (MarketDataSubscription(instrument, SubscribeType.Level2))
            {
                TraceInfo($"{instrument}: Level2 is still subscribed");
                LevelSubscription(mappedInstrument, SubscriptionFlags.TopOfBook, QuoteHandling.Level1QuoteHolder.DepthByOrder);
                return SubscribeType.Level2;
            }
            if (MarketDataSubscription(instrument, SubscribeType.TimeAndSales))
            {
                TraceInfo($"{instrument}: TimeSale is still subscribed");
                LevelSubscription(mappedInstrument, SubscriptionFlags.TopOfBook, QuoteHandling.Level1QuoteHolder.None);
                return SubscribeType.TimeAndSales;
            }

            // No other feed is left, so the subscription is reduced to no flags at all.
            LevelSubscription(mappedInstrument, SubscriptionFlags.None, QuoteHandling.Level1QuoteHolder.None);
            TraceInfo($"{instrument}: Level1 receiving quote stopped.");
            return SubscribeType.None;
        }

        #endregion


        #region Level 2

        /// <summary>
        /// Requests every book flag with depth-by-order handling, which replaces the narrower
        /// request made for Level1 or Time&amp;Sales. A second call for the same instrument is
        /// ignored.
        /// </summary>
        public void SubscribeLevel2(Instrument instrument)
        {
            if (instrument == null)
            {
                TraceException("Cannot subscribe Level2 for null instrument!");
                return;
            }

            var mappedInstrument = InstrumentMapping(instrument);

            if (MarketDataSubscription(instrument, SubscribeType.Level2))
            {
                TraceInfo($"{instrument}: Level2 is already subscribed!");
                return;
            }

            MarkSubscription(instrument, SubscribeType.Level2, true);
            LevelSubscription(mappedInstrument, SubscriptionFlags.All, QuoteHandling.Level1QuoteHolder.DepthByOrder);
            TraceInfo($"{instrument}: Level2 subscribtion done.");

        }

        /// <summary>
        /// Clears the Level2 flag. If Level1 is still on, the request drops back to top of book
        /// with Level1 handling and returns Level1; otherwise all flags are dropped and None is
        /// returned.
        /// </summary>
        public SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            if (instrument == null)
            {
                TraceException("Cannot unsubscribe Level2 for null instrument!");
                return SubscribeType.None;
            }

            var mappedInstrument = InstrumentMapping(instrument);
            MarkSubscription(instrument, SubscribeType.Level2, false);

            if (MarketDataSubscription(instrument, SubscribeType.Level1))
            {
                TraceInfo($"{instrument}: Level1 is still subscribed!");
                LevelSubscription(mappedInstrument, SubscriptionFlags.TopOfBook, QuoteHandling.Level1QuoteHolder.DepthByLTT);
                return SubscribeType.Level1;
            }

            LevelSubscription(mappedInstrument, SubscriptionFlags.None, QuoteHandling.Level1QuoteHolder.None);
            TraceInfo($"{instrument}: Level2 stopped.");
            return SubscribeType.None;

        }

        #endregion

        #region Time Sales

        /// <summary>
        /// Requests top and back of book with depth-by-order handling and marks Time&amp;Sales; a
        /// repeated subscribe is only logged.
        /// </summary>
        public void SubscribeTimeSales(Instrument instrument)
        {

            if (instrument == null)
            {
                TraceException("Cannot subscribe Time&Sales for null instrument!");
                return;
            }

            var mappedInstrument = InstrumentMapping(instrument);

            if (MarketDataSubscription(instrument, SubscribeType.TimeAndSales))
            {
                TraceInfo($"{instrument}: Time&Sales is already subscribed!");
                return;
            }


            MarkSubscription(instrument, SubscribeType.TimeAndSales, true);
            LevelSubscription(mappedInstrument, SubscriptionFlags.TopOfBook | SubscriptionFlags.BackOfBook, QuoteHandling.Level1QuoteHolder.DepthByOrder);
            TraceInfo($"{instrument}: Time&Sales subscribtion done.");
        }

        /// <summary>
        /// Mirrors UnsubscribeLevel2: the only fallback it checks is Level1, and without Level1 the
        /// instrument's subscription goes down to no flags.
        /// </summary>
        public SubscribeType UnsubscribeTimeSales(Instrument instrument)
        {

            if (instrument == null)
            {
                TraceException("Cannot unsubscribe Time&Sales for null instrument!");
                return SubscribeType.None;
            }

            var mappedInstrument = InstrumentMapping(instrument);
            MarkSubscription(instrument, SubscribeType.TimeAndSales, false);

            if (MarketDataSubscription(instrument, SubscribeType.Level1))
            {
                TraceInfo($"{instrument}: Level1 is still subscribed!");
                LevelSubscription(mappedInstrument, SubscriptionFlags.TopOfBook, QuoteHandling.Level1QuoteHolder.DepthByLTT);
                return SubscribeType.Level1;
            }

            LevelSubscription(mappedInstrument, SubscriptionFlags.None, QuoteHandling.Level1QuoteHolder.None);
            TraceInfo($"{instrument}: Time&Sales stopped.");
            return SubscribeType.None;

        }

        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem
        {
            add { _newTimeSalesItem += value; }
            remove { _newTimeSalesItem -= value; }
        }

        #endregion

        #region Generic Form Orders

        #region SubmitOrder

        /// <summary>
        /// Builds one native submit request from the order and sends it, then records the order as
        /// pending and processes the pending queue. Null orders and a missing engine are logged and
        /// the order is dropped.
        /// </summary>
        public void SubmitOrder(ITradingOrder order)
        {

            if (order == null)
            {
                TraceException("Cannot submit order: order is null!");
                return;
            }

            if (_api == null)
            {
                TraceException("Rithmic API is not Initialized");
                return;
            }

            TraceInfo(order.ToFormattedString());

            var mappedInstrument = InstrumentMapping(order.Instrument);

            // The account mapping is keyed by the platform account name, so the account has to be
            // known from UpdateAccountInformation before anything is submitted.
            var mappedAccount = _accountMapping[order.Account.Name];

            // userTag carries the platform order Id in invariant culture; cancellation uses the
            // same Id string, and later callbacks can use it to match native orders back to
            // platform orders.
            var newOrder = new SubmitOrderParams
            {
                userTag = order.Id.ToString(CultureInfo.InvariantCulture),
                accountInfo = mappedAccount,
                instrument = mappedInstrument.MappedInstrumentParams,
            };

            TradingOrderBase orderBase;

            // Exactly one of the four parameter members is filled, depending on the order type.
            // Every branch casts to TradingOrderBase, so an order of another class throws
            // InvalidCastException before anything is sent.
            switch (order.OrderType)
            {
                case OrderType.MarketOrder:
                    orderBase = (TradingOrderBase)order;

                    var marketOrderParams = BuildMarketOrderParams(orderBase, mappedInstrument);
                    newOrder.marketOrderParams = marketOrderParams;

                    break;
                case OrderType.StopLimit:
                    orderBase = (TradingOrderBase)order;
                    newOrder.stopLimitOrderParams = BuildStopLimitOrderParams(orderBase, mappedInstrument);

                    break;
                case OrderType.StopMarket:
                    orderBase = (TradingOrderBase)order;
                    newOrder.stopMarketOrderParams = BuildStopMarketOrderParams(orderBase, mappedInstrument);
                    break;
                case OrderType.Limit:
                    orderBase = (TradingOrderBase)order;
                    newOrder.limitOrderParams = BuildLimitOrderParams(orderBase, mappedInstrument);
                    break;
                default:
                    // Any other order type throws before the native call, so no pending entry is
                    // created for it.
                    throw new ArgumentOutOfRangeException($"{order.OrderType} is an invalid order type");
            }

            // The order is added to the pending set only after the native call returns.
            ExecuteNativeCall("OpenNewOrder", () => { _api?.OpenNewOrder(newOrder); });
            TraceInfo($"{GetOrderStateString(orderBase)}: Adding new pending Order to Session");
            AddPendingOrder(order, mappedAccount);
            ProcessPendingOrders();
        }

        #endregion


        #region Replace

        /// <summary>
        /// Changes a live order in place. It needs a Connected datafeed, a TradingOrder instance
        /// and the Working or Accepted state, and each failed check only logs and returns. A
        /// working mapped order is rebuilt and modified at once; a pending one has its change
        /// cached, and any other mapped state throws.
        /// </summary>
        public void ReplaceOrder(ITradingOrder order)
        {
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
            {
                TraceException("Modifying an order cannot be performed without a valid datafeed live connection!");
                return;
            }

            var tradingOrder = order as TradingOrder; //MUST BE TradingOrder TYPE! 
            if (tradingOrder == null)
            {
                TraceInfo("Cannot Replace Null order");
                return;
            }

            if (order.OrderState != TradingOrderState.Working && order.OrderState != TradingOrderState.Accepted)
            {
                Log.WarnFormat($"Cannot Modify order with orderState {order.OrderState}");
                return;
            }

            // The mapping entry decides the path, not the platform state checked above; its key is
            // the order Id as a string.
            var isolatedOrder = _orderMapping[order.Id.ToString()];
            if (isolatedOrder.IsWorking())
            {
                RebuildOrder(tradingOrder);
                ModifyOrder(tradingOrder);
                return;
            }
            if (isolatedOrder.IsPending())
            {
                // The modification is marked as a replace and stored by order Id, so a later
                // change for the same order overwrites the earlier cached one until the pending
                // order is processed.
                tradingOrder.ModificationType = ModificationType.Replace;
                TraceInfo($"{isolatedOrder.Id}: Order is pending - cache modification for {nameof(RithmicDatafeed)}");
                ModifiedPendingOrders.AddOrUpdate(order.Id.ToString(), tradingOrder);

                return;
            }

            throw new AlroniaException($"Cannot modify an order with state {order.OrderState}");
        }

        /// <summary>
        /// Sends a new native order built by the account service from the platform order.
        /// Exceptions are logged with the method name and not rethrown.
        /// </summary>
        public void ReplaceOrderHelper(ITradingOrder order)
        {
            try
            {
                var mappedInstrument = InstrumentMapping(order.Instrument);

                ExecuteNativeCall("OpenNewOrder", () => { _api.OpenNewOrder(AService.AccountService.SubmitOrder(order)); });
            }
            catch (Exception exception)
            {
                TraceException($"{MethodInfo.GetCurrentMethod()} caused an exception: {exception}");
            }
        }

        #endregion


        #region Cancel

        /// <summary>
        /// Cancels one order when the datafeed is Connected. A failed attempt is retried once after
        /// one second, and the result of that retry is not checked; exceptions are only logged.
        /// </summary>
        public void CancelOrder(ITradingOrder order)
        {
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
            {
                TraceInfo("Cancelling an order cannot be performed without a valid datafeed live connection!");
                return;
            }

            TraceInfo($"Cancel Order {order.ToFormattedString()}");
            try
            {
                if (ExecuteCancelOrder(order))
                {
                    var isolatedOrder = _orderMapping[order.Id.ToString()];
                    TraceInfo($"{MethodInfo.GetCurrentMethod()}: Successfull Canceled Order" + isolatedOrder.Id);
                }
                else
                {
                    TraceInfo($"{MethodInfo.GetCurrentMethod()} error while Cancel Order" + order.Id);
                    Thread.Sleep(1000);
                    ExecuteCancelOrder(order);
                }
            }
            catch (Exception exception)
            {
                TraceException($"{MethodInfo.GetCurrentMethod()} caused an exception: {exception}");
            }
        }

        /// <summary>
        /// Sends a cancel keyed by the order Id and waits for the callbacks to move the order into
        /// a cancel-pending state. After that it updates local bookkeeping according to the mapped
        /// order, and returns false on timeout or when that order is neither working nor pending.
        /// </summary>
        private bool ExecuteCancelOrder(ITradingOrder order)
        {
            var accountMapping = _accountMapping[order.Account.Name];
            var cancelOrderParams = $"{order.Id}";
            ExecuteNativeCall("CancelOrder", () => { _api.CancelOrder(cancelOrderParams); });


            // Waits up to 30000 ms for the order object itself to reach CancelPending or
            // PendingCancel, so this only succeeds if the order callbacks update the same instance
            // that was passed in.
            if (!WaitForOrderState(Concurrent.Default, 30000,
                () => order.OrderState == TradingOrderState.CancelPending || order.OrderState == TradingOrderState.PendingCancel,
                () => { }))
            {
                // Null-safe names are used here only for the timeout message.
                var an = order?.Account?.Name ?? "<null>";
                var nm = order?.Instrument?.Name ?? "<null>";

                TraceException($"{MethodInfo.GetCurrentMethod()}: Cancel order {order.Id} error - timeout error for account {an} and instrument {nm}");
                return false;
            }

            var isolatedOrder = _orderMapping[order.Id.ToString()];
            if (isolatedOrder.IsWorking())
            {
                // The entry is set to null rather than removed, so the key stays in the mapping
                // with no order behind it.
                _orderMapping[isolatedOrder.Id.ToString()] = null;
                return true;
            }
            if (isolatedOrder.IsPending())
            {
                // A pending order gets a synthetic cancelled report, because the native side may
                // not send one for an order it has not acknowledged.
                MarkPendingOrderCancelled(order);
                return true;
            }
            return false;
        }

        #region Quick Trading Version of Cancelling All Orders

        /// <summary>
        /// Cancels every order of one account with a single native cancel-all. The working,
        /// phantom, modified-pending and pending orders of that account are captured before the
        /// call; local bookkeeping is only cleared after the working orders reach a cancel state
        /// within 30000 ms. It needs both the Connected status and a trading connection.
        /// </summary>
        public void CancelAllOrders(IAccount account)
        {
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
            {
                TraceInfo("Cancelling all orders cannot be performed without a valid datafeed live connection!");
                return;
            }

            if (account == null)
                return;

            if (!IsTradingConnected)
            {
                TraceInfo("Cancel all Orders cannot be performed without a valid Trading datafeed live connection!");
                return;
            }


            var mappedAccount = _accountMapping[account.Name];
            var orders = GetPendingOrders()
                .Where(o => string.Equals(o.Account.Name, account.Name, StringComparison.CurrentCultureIgnoreCase)).ToArray();

            // This snapshot is taken before the account's orders are removed from WorkingOrders,
            // so the wait below can still check their states. Working orders match the account
            // name case-sensitively, while the other collections ignore case.
            var workingOrdersOfAccount = WorkingOrders.Where(x =>
                x.Account.Name.Equals(account.Name) &&
                x.OrderState == TradingOrderState.Working).ToArray();

            // The account's working orders leave WorkingOrders before the cancel is sent, and they
            // are not put back if the wait times out.
            if (WorkingOrders.Any()) //Block orders that have an active order
                WorkingOrders.RemoveRange(WorkingOrders.Where(x => x.Account.Name.Equals(account.Name)).ToArray());

            var phantomOrders = PhantomOrders.Where(o => string.Equals(o.Account.Name, account.Name, StringComparison.CurrentCultureIgnoreCase)).ToArray();
            TraceInfo($"Phantom Orders Count: {phantomOrders.Length}");

            var modifyOrders = ModifiedPendingOrders.Values
                .Where(o => string.Equals(o.Account.Name, account.Name, StringComparison.CurrentCultureIgnoreCase)).ToArray();
            TraceInfo($"Modified Pending Orders Count: {modifyOrders.Length}");

            var pendingOrders = PendingOrders.Where(o => string.Equals(o.Account.Name, account.Name, StringComparison.CurrentCultureIgnoreCase)).ToArray();
            TraceInfo($"Pending Orders Count: {pendingOrders.Length}");

            // The reason and userTag are both derived from the native account id, for example
            // "Cancel all Orders for Account A1" and "Cancel all Orders for Account A1 Order".
            string param = $"Cancel all Orders for Account {mappedAccount.accountId}";
            var cancelAllInfo = new CancelAllOrdersInfo()
            {
                accountInfo = mappedAccount,
                reason = $"{param}",
                userTag = $"{param} Order"
            };

            TraceInfo($"Low Level Cancel Order Params {cancelAllInfo}");

            ExecuteNativeCall("CancelAllOrders", () => _api.CancelAllOrders(cancelAllInfo));

            // Cancelled also counts as done here. With no working orders the condition holds at
            // once, so the method goes straight to clearing the other collections. On timeout it
            // logs and returns, and phantom, modified and pending orders stay in place.
            if (!WaitForOrderState(() => workingOrdersOfAccount.All(
                    o => o.OrderState == TradingOrderState.CancelPending || o.OrderState == TradingOrderState.PendingCancel || o.OrderState == TradingOrderState.Cancelled),
                30000, () => TraceInfo("Timeout error for cancel all orders")))
                return;

            // Each working order's mapping entry is cleared to null and its state is set to
            // Cancelled locally, without waiting for a final report.
            foreach (var workingOrder in workingOrdersOfAccount)
            {
                var isolatedOrder = _orderMapping[workingOrder.Id.ToString()];
                _orderMapping[isolatedOrder.Id.ToString()] = null;
                workingOrder.OrderState = TradingOrderState.Cancelled;
            }

            PhantomOrders.RemoveRange(phantomOrders);
            ModifiedPendingOrders.RemoveRange(modifyOrders);

            // Each pending order goes through MarkPendingOrderCancelled, which also raises a
            // cancelled report. The bulk removal afterwards covers any order that the per-order
            // removal missed.
            foreach (var pendingOrder in pendingOrders)
            {
                MarkPendingOrderCancelled(pendingOrder);
            }

            RemovePendingOrders(pendingOrders.Select(o => o.Id).ToList());
        }

        /// <summary>
        /// Marks an order cancelled wherever it is tracked and feeds a synthetic cancelled report
        /// through ProcessOrderEvent, so listeners see the same event path as a broker report. The
        /// report is raised even when the order is in neither the pending nor the working
        /// collection.
        /// </summary>
        private void MarkPendingOrderCancelled(ITradingOrder order)
        {
            if (order == null)
                return;

            var pendingOrder = PendingOrders.FirstOrDefault(o => o.Id == order.Id);

            if (pendingOrder != null)
            {
                pendingOrder.Status = eOrderStatus.Cancelled;
                RemovePendingOrders(order.Id);
            }

            if (WorkingOrders.Contains(order))
                WorkingOrders.RemoveRange(order);

            var report = RithmicTransactionReportHelper.CreateCancelledOrderReport(order.Account.Name, order.Instrument.Name, order.Id, _mapping);

            ProcessOrderEvent(report);
        }

        #endregion

        #endregion


        #region Support & Resistance

        /// <summary>
        /// Returns true for every account and time-in-force; a null account is only logged.
        /// </summary>
        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            if (account == null)
            {
                TraceException("Cannot get IsAllowedTimeInForce for null account!");
                return true;
            }

            return true;
        }

        /// <summary>
        /// The margin is 0 in every case; for a non-null account that value is logged with the
        /// account and instrument names.
        /// </summary>
        public double GetMargin(IAccount account, IInstrument instrument)
        {
            if (account == null)
            {
                TraceException("Cannot get Margin for null account!");
                return 0;
            }

            var margin = 0d;

            TraceInfo($"Get Margin for account {account.Name} and instrument {instrument.Name}: {margin}");
            return margin;
        }

        /// <summary>
        /// Gives a stop distance of 4 for any non-null account, whatever the instrument, and 0 for
        /// a null account.
        /// </summary>
        public int GetStopDistance(IAccount account, IInstrument instrument)
        {
            if (account == null)
            {
                TraceException("Cannot get Stop Distance for null account!");
                return 0;
            }

            return 4;
        }
        #endregion

        #region Restrictions

        /// <summary>
        /// The minimum trade size is truncated by the int cast, so 2.7 becomes 2 and a fractional
        /// size such as 0.5 becomes 0.
        /// </summary>
        public int GetMinQuantity(IAccount account, IInstrument instrument)
        {
            if (account == null)
            {
                TraceException("Cannot get MinQuantity for null account!");
                return 0;
            }

            var qty = instrument.ContractSpecification.MinimumTradeSize;

            var step = (int)qty;

            TraceInfo($"Get MinQuantity for account {account.Name} and instrument {instrument.Name}: {step}");
            return step;
        }

        /// <summary>
        /// Reports 0 for every account.
        /// </summary>
        public int GetMaxQuantity(IAccount account, IInstrument instrument)
        {
            if (account == null)
            {
                TraceException("Cannot get MaxQuantity for null account!");
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Uses the same truncated minimum trade size as GetMinQuantity, so the step and the
        /// minimum are always equal.
        /// </summary>
        public int GetMinStepQuantity(IAccount account, IInstrument instrument)
        {
            if (account == null)
            {
                TraceException("Cannot get MinStepQuantity for null account!");
                return 0;
            }

            var qty = instrument.ContractSpecification.MinimumTradeSize;

            var step = (int)qty;

            TraceInfo($"Get MinStepQuantity for account {account.Name} and instrument {instrument.Name}: {step}");
            return step;
        }

        /// <summary>
        /// The divider is again the truncated minimum trade size, so a size below 1 gives a divider
        /// of 0.
        /// </summary>
        public int GetQuantityDivider(IAccount account, IInstrument instrument)
        {
            if (account == null)
            {
                TraceException("Cannot get QuantityDivider for null account!");
                return 0;
            }

            var qty = (int)instrument.ContractSpecification.MinimumTradeSize;
            TraceInfo($"Get QuantityDivider for account {account.Name} and instrument {instrument.Name}: {qty}");
            return qty;
        }

        #endregion

        #region Init

        /// <summary>
        /// Returns a list copy of the mapped accounts, so later changes to the mapping do not alter
        /// a list that was already returned.
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            TraceInfo("Enter GetAccounts");

            var results = _accountMapping.Values.ToList();

            return results;
        }

        /// <summary>
        /// Treats pending-set orders of the account as closed when either their native status or
        /// platform state is Filled and they have at least one filled unit. The account must exist
        /// in the mapping, or the lookup fails first.
        /// </summary>
        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            var mappedAccount = _accountMapping[account.Name];

            //Compute transactions on both closed orders map and pending orders map
            return PendingOrders
                .Filter(o => o.Account.Name.Equals(account.Name) &&
                    (o.Status == eOrderStatus.Filled ||
                     o.OrderState == TradingOrderState.Filled))
                .Where(o => o.Filled > 0) // if we have fills then it is the right bet that order is closed
                .ToList();
        }

        /// <summary>
        /// Updated the order list for a specific account and then return all open orders connection with account from <see cref="MappedInstrument.AllOrders"/>
        /// Also <see cref="_orderMapping"/> will be updated.
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            // The mapped account is needed for the AccountInfo comparison below, so an unknown
            // account name fails before any collection is read.
            var mappedAccount = _accountMapping[account.Name];

            //If any order is not properly updated in the "pending orders" map, it can be picked up from execution map
            var ordersFromExecutions = VerifyOpenedOrdersForAccount(account);

            // Orders recovered from the execution map take priority; when there are any, the
            // collections below are not consulted.
            if (ordersFromExecutions.Count > 0)
            {
                TraceInfo($"Found open orders in the execution map: {ordersFromExecutions.Count}");
                return ordersFromExecutions;
            }

            // Gathers the last orders of every mapped instrument plus the phantom,
            // modified-pending, working and pending collections. An order held in more than one of
            // them appears more than once in the result.
            var consolidatedOrders = new List<RecoveredOrder>();

            var workingOrders = _mapping
                    .SelectMany(v => v.Value.LastOrders);

            consolidatedOrders.AddRange(workingOrders);
            consolidatedOrders.AddRange(PhantomOrders);
            consolidatedOrders.AddRange(ModifiedPendingOrders.Values.ToList());
            consolidatedOrders.AddRange(WorkingOrders);
            consolidatedOrders.AddRange(PendingOrders);

            // Keeps orders of this account that are working or still pending and have a known
            // order type; the PendingStatus test is what lets pending orders through, since they
            // are not yet working.
            var openOrders = consolidatedOrders
                .Where(o =>
                        (o.AccountInfo != null && mappedAccount.Equals(o.AccountInfo)) &&
                        // PendingStatus will make the difference between IsWorking and IsPending
                        (o.IsWorking || o.PendingStatus == RithmicOrderPendingStatus.Pending) &&
                        o.OrderType != OrderType.Unspecified);

            return openOrders.ToList();
        }

        #endregion

        #region Orders & Positions

        public event EventHandler<OrderChangedEventArgs> OrderChanged
        {
            add { _orderChanged += value; }
            remove { _orderChanged -= value; }
        }

        /// <summary>
        /// These accessors store nothing, so handlers added to NewOrder or AccountChanged are never
        /// called.
        /// </summary>
        public event EventHandler<DatafeedOrderEventArgs> NewOrder
        {
            add { /* no-op */ }
            remove { /* no-op */ }

        }

        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged
        {
            add { /* no-op */ }
            remove { /* no-op */ }

        }

        /// <summary>
        /// Collects open positions for every mapped account and syncs _positionsCache with them.
        /// Positions are keyed by their ToString text: fresh ones are added or replaced, and cached
        /// ones whose text matches no fresh position, ignoring case, are removed.
        /// </summary>
        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {
            TraceInfo($"Enter GetOpenedPositions {_accountMapping.Values.ToArray()}");

            var accountOpenedPositions = _accountMapping.Values.ToArray()
                .SelectMany(acct =>
                    GetPositionsForAccount(acct))
                .ToList();

            // save opened positions into _positionsCache
            foreach (var datafeedPosition in accountOpenedPositions)
                _positionsCache.AddOrUpdate(datafeedPosition.ToString(), datafeedPosition);

            //remove CLOSED Positions from _positionsCache
            var positionsWithoutOpened = _positionsCache.Values.Where(p => accountOpenedPositions.All(o => !string.Equals(p.ToString(), o.ToString(), StringComparison.CurrentCultureIgnoreCase))).ToList();
            foreach (var datafeedPosition in positionsWithoutOpened)
                _positionsCache.TryRemove(datafeedPosition.ToString(), out _);

            return accountOpenedPositions;
        }

        /// <summary>
        /// This method get all opened positions for a given IAccount
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        internal IEnumerable<DatafeedPosition> GetPositionsForAccount(AccountInfo account)
        {
            // True when any trading connection has an approved route for this account; it selects
            // which of the two Id formats the positions get below.
            var isOrderTradingEnabled = _accountMapping.Values.TotalRithmicTradingConnections()
                .Any(connection => connection.ApprovedRoutes
                    .Any(approvedRoute => approvedRoute.AccountInfo.Matches(account)));

            // The default connection must have an approved route for the account, otherwise First
            // throws and no positions are returned for it.
            var route = _accountMapping.Values.TotalRithmicConnections()
                .DefaultConnection()
                .ApprovedRoutes
                .First(x => x.AccountInfo.Matches(account));

            // Asks for every traded instrument on the route's exchange; the symbol filter is
            // switched off through someTradingSymbol.
            var symbolRequest = new TradedInstrumentListParams
            {
                exchangeCode = route.ExchangeCode,
                someExchangeCode = true,
                tradingSymbol = "",
                someTradingSymbol = false
            };

            // Used only by the snapshot fallback for positions whose average price came back as
            // zero.
            var pnlPositionRequest = new PnLPositionListParams
            {
                account = account.accountId,
                someAccount = true
            };

            var symbols = new List<string>();
            
            // If the first user message is not exactly SUCCESS, every key of _mapping is used as
            // the symbol list instead of the broker's list.
            ExecuteSyncMessageWorker(
                "FilteredTradedInstrumentList",
                null,
                 () => _api.FilteredTradedInstrumentList(symbolRequest),

                response =>
                {
                    if (response.userMsg[0] == "SUCCESS")
                        symbols.AddRange(response.resultList.ToArray());
                    else
                        symbols.AddRange(_mapping.Select(x => x.Key));
                });

            var mappedDatafeedPositions = new List<DatafeedPosition>();

            // For each symbol that Resample(20) yields, a PnL position list is requested for this
            // account and that symbol.
            foreach (var symbol in symbols.Resample(20))
            {
                var positionRequest = new PnLPositionListParams
                {
                    account = account.accountId,
                    someAccount = true,
                    symbol = symbol,
                    someSymbol = true
                };
                
                ExecuteSyncMessageWorker(
                    "PnLPositionList",
                    null,
                     () => _api.PnLPositionList(positionRequest),

                    pnlResponse =>
                    {
                        // This check accepts any user message that contains SUCCESS, unlike the
                        // exact match on the first message used for the other two requests.
                        var user_msg_ok = pnlResponse.userMsg.Any(x => x.Contains("SUCCESS"));

                        if (!user_msg_ok)
                            return;

                        var positionList = pnlResponse.resultList.ToList();
                        

                        if (positionList.Count == 0)
                            return;

                        // Only rows with a positive side quantity become positions.
                        var positionListArray = positionList.Where(p => p.sideQty.qty > 0).ToArray();

                        TraceInfo(
                            $"position list for a given account and instrument {string.Join(",", positionListArray.ToList())}");

                        foreach (var value in positionListArray)
                        {
                            // The instrument is the first mapping entry whose key contains the
                            // requested symbol. When none matches, return leaves the whole
                            // callback, so the remaining rows of this response are skipped.
                            var instrument = _mapping.FirstOrDefault(x => x.Key.Contains(symbol)).Value;
                            
                            if (instrument == null)
                                return;

                            var orderSide = (com.omnesys.rapi.PositionType)value.sideQty.type;

                            // NET|SHORT and SHORT map to Short. Every other value
                            // maps to Long.
                            var positionType = orderSide == (com.omnesys.rapi.PositionType.NET | com.omnesys.rapi.PositionType.SHORT) ||
                                               orderSide == com.omnesys.rapi.PositionType.SHORT
                                ? PositionType.Short
                                : PositionType.Long;

                            // A fresh mapped instrument is built from the first contract mapping
                            // whose broker symbol contains the row's symbol; it supplies price
                            // conversion and the fallback Instrument and Id.
                            var mappedInstrument = new MappedInstrument(AService.InstrumentService.ContractSpecifications
                                .SelectMany(x => x.Value.MappingInfo).FirstOrDefault(x =>
                                    x.brokerSpecific.Contains(value.symbol)), 
                                    AService.InstrumentService.ContractSpecifications);

                            // A row counts only when its average open price converts to a valid
                            // native price and the open quantity is above zero.
                            var valid = new Price(mappedInstrument.Instrument.GetNativePrice(value.avgOpenFillPrice)).IsValid &&
                                        value.openPositionQty > 0;

                            // Adds at most one position per side for a symbol: a row is skipped
                            // when an existing position, whose mapping entries all equal the row's
                            // symbol, already has the same side.
                            if (valid && mappedDatafeedPositions.Filter(val => val.Instrument.ContractSpecification.MappingInfo
                                .All(map => map.brokerSpecific.Equals(value.symbol)))
                                .All(val => val.PositionType != positionType))
                            {
                                TraceInfo($"Price valid check {instrument?.Name} {value.avgOpenFillPrice} {valid}");

                                // Quantity is the absolute side quantity. With trading enabled,
                                // the Id joins exchange, symbol and account name, for example
                                // exchange X, symbol ABC and account A1 give "XABC_A1". Otherwise
                                // it is the datafeed's broker symbol, the account name and the
                                // copy-trading postfix joined by underscores.
                                mappedDatafeedPositions.Add(new DatafeedPosition
                                {
                                    Instrument = instrument?.Instrument ?? mappedInstrument.Instrument,
                                    PositionType = positionType,
                                    PositionStatus = PositionStatus.Open,
                                    Quantity = Convert.ToInt32(Math.Abs(value.sideQty.qty)),
                                    AvgPrice = GetAdjustedPrice(value.avgOpenFillPrice, mappedInstrument.Instrument),
                                    Id = isOrderTradingEnabled
                                        ? instrument?.MappedInstrumentParams.exchange + instrument?.MappedInstrumentParams.symbol + "_" + account.accountName
                                        : mappedInstrument.Instrument.ContractSpecification.MappingInfo.FirstOrDefault(x => x.mapKey == Config.DatafeedName)?.brokerSpecific + "_" + account.accountName + "_" + Config.RithmicOrderSymbolsPostFixForCopyTradingPositions,
                                    AccountId = account.accountId,
                                    AccountName = account.accountName,
                                    BrokerName = account.brokerID,
                                    OpenProfitLoss = Convert.ToDouble(value.openPl)
                                });
                            }


                            TraceInfo($"Position details = {value.symbol} {orderSide} {value.sideQty.qty} {value.openPositionQty} {(valid ? value.avgOpenFillPrice : GetAdjustedPrice(value.avgOpenFillPrice, mappedInstrument.Instrument))}");
                        }
                    });
            }

            // Positions whose adjusted average price is zero get one account-wide PnL snapshot
            // each. Rows are matched on the first broker symbol of the instrument, and the last
            // matching row's average buy price, converted by GetPrice, becomes AvgPrice.
            foreach (var mappedDatafeedPosition in mappedDatafeedPositions
                         .Where(mappedDatafeedPosition => mappedDatafeedPosition.AvgPrice == 0))
            {
                ExecuteSyncMessageWorker(
                    "PnLPositionSnapshot",
                    null,
                     () => _api.PnLPositionSnapshot(pnlPositionRequest),

                    response =>
                    {
                        if (response.userMsg[0] == "SUCCESS")
                        {
                            var positionList = response.resultList.ToList();
                            var positionListArray = positionList.Where(p =>
                                p.symbol.Equals(mappedDatafeedPosition.Instrument.ContractSpecification.MappingInfo
                                    .FirstOrDefault()?.brokerSpecific)).ToArray();

                            if (positionListArray.Length == 0)
                                return; //You have no positions

                            foreach (var value in positionListArray)
                                mappedDatafeedPosition.AvgPrice =
                                    Convert.ToDouble(value.symbol.Substring(0, 2).Equals("F:") ? 
                                        mappedDatafeedPosition.Instrument.GetPrice(value.avgBuyPrice) : mappedDatafeedPosition.Instrument.GetPrice(value.avgBuyPrice));
                        }
                    });
            }

            TraceInfo($"GetOpenedPositions = {mappedDatafeedPositions.Count}");

            return mappedDatafeedPositions;
        }

        public event EventHandler<DatafeedPositionEventArgs> PositionChanged
        {
            add { _positionChanged += value; }
            remove { _positionChanged -= value; }
        }

        /// <summary>
        /// Raises PositionChanged synchronously on the calling thread with this datafeed as sender.
        /// </summary>
        public void FirePositionChanged(DatafeedPositionEventArgs e)
        {
            _positionChanged?.Invoke(this, e);
        }

        #endregion

        #region Position Update

        /// <summary>
        /// Builds the position list for one account and a set of instruments and hands it to the
        /// callback. GetOpenedPositions runs first, which refreshes _positionsCache; the cache is
        /// cleared after the callback, so it only lives for this call. A null callback makes the
        /// method return before anything is fetched.
        /// </summary>
        public void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback)
        {
            if (callback == null)
                return;

            var instrumentsArray = instruments.Where(instrument => instrument != null).ToArray();

            var openedPositions = GetOpenedPositions();

            var datafeedPositions = new List<DatafeedPosition>();

            foreach (var instrument in instrumentsArray)
            {
                //This Mapping is a GLOBAL Mapping and thus cannot be the source of position for an account
                if (!PositionCacheIsEmpty(openedPositions, instrument))
                    datafeedPositions.AddRange(openedPositions.Where(p => p.Instrument == instrument));

                // An instrument with an update request gets a flat, zero-quantity placeholder in
                // the cache, so the callback still receives an entry for it when the account holds
                // no position there.
                if (IsInstrumentUpdateRequested(instrument))
                    UpdatePositionCacheForInstrument(new DatafeedPosition()
                    {
                        Instrument = instrument as Instrument,
                        PositionId = $"{account.Name} {instrument.Name}",
                        Id = instrument.ContractSpecification.MappingInfo.FirstOrDefault(x => x.mapKey == Config.DatafeedName)?.brokerSpecific,
                        PositionType = PositionType.Flat,
                        PositionStatus = PositionStatus.Flat,
                        AccountId = account.Id,
                        AccountName = account.Name,
                        BrokerName = account.BrokerName,
                        OpenProfitLoss = 0.0,
                        ClosedProfitLoss = 0.0,
                        Quantity = 0
                    }, account, instrument);

                // Cached positions for the instrument are added and its update request is dropped,
                // so the flat placeholder is created only once per request. A position found both
                // among the opened positions and in the cache is added twice.
                if (!PositionCacheIsEmpty(instrument))
                {
                    datafeedPositions.AddRange(_positionsCache.Values.Filter(p => p.Instrument == instrument));
                    PositionsUpdateRequest.RemoveRange(instrument);
                }

                Log.Info($"Received Positions: {datafeedPositions}");
            }


            callback(account, datafeedPositions);
            _positionsCache.Clear();
        }

        #endregion


        #region Historical Rooms

        /// <summary>
        /// Day limits come from Config, and history requests are reported as unrestricted.
        /// </summary>
        public DatafeedLimits GetDatafeedLimits()
        {
            return new DatafeedLimits
            {
                MaxDaysBackIntraday = Config.HistoryLimitDaysIntraday,
                MaxDaysBackTicks = Config.HistoryLimitDays,
                HistoryRequestsRestricted = false
            };
        }

        /// <summary>
        /// Every non-null request is returned unchanged, so this datafeed accepts any request as
        /// given.
        /// </summary>
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            if (request == null)
            {
                TraceException("Cannot convert null history request!");
                return null;
            }

            return request;
        }

        #region GetHistory

        /// <summary>
        /// Answers from the bar store at once when it can already serve the request; otherwise a
        /// background task first runs ProcessHistoryRequestAsync and then loads the store. Both
        /// paths end in the same callback through the local function.
        /// </summary>
        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            if (request == null)
            {
                TraceException("Cannot request history bars - request is null!");
                return;
            }

            var isTicks = request.DataType == BarDataType.Tick ||
                          request.DataType == BarDataType.BigTrade ||
                          request.DataType == BarDataType.BATicks ||
                          request.DataType == BarDataType.BidTick ||
                          request.DataType == BarDataType.AskTick;

            if (CanLoadFromBarStore(request))
                LoadBarsAndCallbackResult(requestId, this, request, GetBarStore(request));
            else
                Task.Factory.StartNew(async () =>
                {
                    await ProcessHistoryRequestAsync(request);
                    LoadBarsAndCallbackResult(requestId, this, request, GetBarStore(request));
                });

            return;

            void LoadBarsAndCallbackResult(
                int barsRequestId,
                IDatafeedHistory historyDatafeed,
                DatafeedHistoryRequest barsRequest,
                IBarStore bars)
            {
                ExecuteNativeCall("Rithmic AsyncGetHistory: LoadBarsAndCallbackResult", () =>
                {
                    // The store is reloaded with at least the requested number of bars back before
                    // the callback fires, inside a native call with warnings suppressed.
                    bars.Reload(atLeastBarsCount: request.NumberOfBarsBack);
                    callback(historyDatafeed, barsRequestId, barsRequest, bars);
                }, suppressWarnings: true);
            }
        }
        #endregion

        /// <summary>
        /// Works out the allowed date range, processes pending orders on the thread pool and
        /// records the request in BarKeys. An empty range, where the start is after the end,
        /// records nothing.
        /// </summary>
        internal async Task ProcessHistoryRequestAsync(DatafeedHistoryRequest request)
        {
            var (startDate, endDate) = GetCorrectStartEndDate(request);

            //INFO: Data received from Rithmic present in UTC

            TraceInfo($"RithmicDatafeed ProcessHistoryRequestAsync Called for instrument {request.Instrument.Name} with {request.DataType}, bars settings: startDt {request.StartDt}, endDt {request.EndDt}, maximum dates: startDate {startDate}, endDate {endDate}");

            await Task.Run(() => ProcessPendingOrders());

            if (startDate > endDate)
                return;

            // Any key with the same NumberOfBarsBack is replaced, whatever its instrument: after
            // two 500-bar requests for different instruments only the second key remains.
            var barKeysToRemove = BarKeys.Filter(bar => bar.Item4 == request.NumberOfBarsBack).ToArray();
            BarKeys.RemoveRange(barKeysToRemove);
            BarKeys.Add(new Tuple<IInstrument, BarDataType, long, int>(request.Instrument, request.DataType, request.Periodicity, request.NumberOfBarsBack));
        }

        /// <summary>
        /// Clamps a history request's dates: tick-type requests start no earlier than thirtyDaysAgo
        /// and bar requests no earlier than sixtyDaysAgo. A default start takes that bound and a
        /// default end becomes the current UTC time. For example, a bar request with no end date
        /// whose start lies before sixtyDaysAgo comes back as sixtyDaysAgo to now.
        /// </summary>
        public static void  GetCorrectStartEndDt4HistRequest(DatafeedHistoryRequest request, out bool isTicks, out DateTime startDt, out DateTime endDt)
        {
            isTicks = request.DataType == BarDataType.Tick ||
                          request.DataType == BarDataType.BigTrade ||
                          request.DataType == BarDataType.BATicks ||
                          request.DataType == BarDataType.BidTick ||
                          request.DataType == BarDataType.AskTick;

            startDt = request.StartDt;
            endDt = request.EndDt;

            if (isTicks)
            {
                // Just to be safe, lets make sure we don't have null timestamps
                if (startDt == new DateTime(0))
                    startDt = thirtyDaysAgo;

                if (endDt == new DateTime(0))
                    endDt = DateTime.Now.ToUniversalTime();

                if (startDt < thirtyDaysAgo)
                    startDt = thirtyDaysAgo;
            }
            else
            {
                // Just to be safe, lets make sure we don't have null timestamps
                if (startDt == new DateTime(0))
                    startDt = sixtyDaysAgo;

                if (endDt == new DateTime(0))
                    endDt = DateTime.Now.ToUniversalTime();

                if (startDt < sixtyDaysAgo)
                    startDt = sixtyDaysAgo;
            }
        }

        public void StopAsyncGet(int requestId)
        {
            ExecuteNativeCall(
                "Stop Bar History Worker",
                () =>
                {
                });
        }
        #endregion

        #region Bars History

        /// <summary>
        /// No history limit is advertised, and the open price of a bar is taken from the previous
        /// close.
        /// </summary>
        public bool HasHistoryLimit => false;
        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.PrevClose;

        #endregion

        #region Ticks History

        public void AsyncGetTicks(int requestId, IInstrument instrument, DateTime fromDateTime, DateTime toDateTime, DatafeedHistoryTicksCallback callback)
        {
        }

        public void StopAsyncGetTicks(int requestId)
        {
        }

        #endregion

        #region Generic Events

        /// <summary>
        /// Logs the incoming transaction report and passes it on to ProcessOrderEvent.
        /// </summary>
        private void OrderEventHandler(object sender, OrderEventArgs e)
        {
            TraceInfo($"OnOrderEvent: {e.TransactionReport.Order.OrderState}");
            TraceInfo($"Rithmic Transaction Report From OnOrderEvent:\n{e.TransactionReport.ToFormattedString()}");
            ProcessOrderEvent(e.TransactionReport);
        }

        /// <summary>
        /// Applies a native order state to the matching pending order, found by comparing Id
        /// strings. Extra matches are dropped from PendingOrders and the first is kept. Filled,
        /// Cancelled, Rejected and PartFilled remove it from the pending set, but its status, state
        /// and time are updated on the object in every case.
        /// </summary>
        private void MapTradingOrderState(string nativeOrderId, OrderState state)
        {
            TraceInfo($"MapTradingOrderState for OrderId: {nativeOrderId} - {state}");
            //When an order gets removed We need to remove it from our pending map

            var pendingOrders = PendingOrders.Where(r => r.Id.ToString() == nativeOrderId).ToArray();

            // A state for an order that is not pending is ignored.
            if (!pendingOrders.Any()) return;

            if (pendingOrders.Length != 1)
            {
                TraceInfo("More than 1 pending order found during the work round for state lost -> take first entry");
                PendingOrders.Remove(pendingOrders.Skip(1).ToArray());
            }

            var order = pendingOrders.First();

            var tradingOrderState = AService.AccountService.TranslateFromPurchasedOrderState(state);

            if (tradingOrderState == TradingOrderState.Filled ||
                tradingOrderState == TradingOrderState.Cancelled ||
                tradingOrderState == TradingOrderState.Rejected ||
                tradingOrderState == TradingOrderState.PartFilled)
            {
                RemovePendingOrders(order.Id);
                TraceInfo($"Removed pending order {order.Id} with state {state}");
                TraceInfo("Phantom Orders Count: " + PhantomOrders.Count);
            }
            else
            {
                TraceInfo($"Remaining pending Order after removed pending order {order.Id} with state {state}");
                TraceInfo("Phantom Orders Count: " + PhantomOrders.Count);
            }

            order.Status = ((OrderStatus)state).Convert();
            // ValuationPending is shown to the platform as Working, and every other translated
            // state is applied as it is.
            order.OrderState = tradingOrderState == TradingOrderState.ValuationPending ? TradingOrderState.Working : tradingOrderState;
            order.TransactionDt = DateTime.Now;
        }

        #endregion

        #region Connections

        /// <summary>
        /// Runs when the first login completes. Setting Initialized first releases the
        /// WaitForSetState loop in Connect; after that the order controller is built, accounts are
        /// loaded, pending orders are processed, the second login starts and broker status is
        /// subscribed.
        /// </summary>
        private void EngineOnLoginComplete(RResponse rResponse)
        {
            ConnectionStatus = DatafeedConnectionStatus.Initialized;
            _callback = new RithmicApiCallback();
            ExecuteSyncMessageWorker("Engine_OrderController Constructor", null, () =>
            {
                var onPendingModifyOperationResumeCallback = new OnPendingModifyOperationResume(CallbackOnPendingModifyOperationResume);
                var onPendingOperationCallback = new OnPendingOperation(CallbackOnPendingOperation);
                var onStatusChangeCallback = new OnStatusChange(CallbackOnStatusChange);
                var onSequencedIdentifierChangeCallback = new OnSequencedIdentifierChange(CallbackOnSequencedIdentifierChange);
                var onOrderSentCallback = new OnOrderSent(CallbackOnOrderSent);
                var onRecoveredNotificationEndCallback = new OnRecoveredNotificationEnd(CallbackOnRecoveredNotificationEnd);
                var onTransactionCallback = new OnTransaction(CallbackOnTransaction);
                var onProblemResolvedCallback = new OnProblemResolved(CallbackOnProblemResolved);

                // The controller gets eight callbacks for order events, and they must be in place
                // before pending orders are processed so the resulting reports reach this
                // datafeed.
                _api.OrderController = new REngine_OrderController(
                    onPendingModifyOperationResumeCallback,
                    onPendingOperationCallback,
                    onStatusChangeCallback,
                    onSequencedIdentifierChangeCallback,
                    onOrderSentCallback,
                    onRecoveredNotificationEndCallback,
                    onTransactionCallback,
                    onProblemResolvedCallback);

                TraceInfo($"OrderController: {_api.OrderController}");
            });

            //INFO: is necessery to get account information on login response to get accountId
            UpdateAccountInformation();

            // The login response's status and user message values are joined with semicolons, only
            // for the log line.
            var responseArray = rResponse.resultList.ToArray();

            var statuses = string.Join(";", responseArray.Select(r => r.GetValue("status")));
            var messages = string.Join(";", responseArray.Select(r => r.GetValue("user_msg")));

            TraceInfo($@"Logon Complete, Response = {statuses}, Message = {messages}");
            ProcessPendingOrders();
            // The second login uses the stored credentials, the CRM server and the server
            // environment's name; its status events go to HandleConnectionEventMessage.
            Connect(AservUserID, AservPassword, CrmServer, Settings.Server.ToString(),
                new StrExHandlerDelegate(HandleConnectionEventMessage));
            
            ExecuteSyncMessageWorker(
                "SubscribeToBrokerStatus",
                null,
                 () => _api.SubscribeToBrokerStatus(),

                response => TraceDetailedMessage(response));
        }


        /// <summary>
        /// Maps a login status event, read from args[1], onto ConnectionStatus. Failed login, hub
        /// offline and logout give Disconnected; login in progress and positions retrieved give
        /// Initialized. Hub online only lifts a Disconnected status, and events not listed leave
        /// the status as it is.
        /// </summary>
        private void HandleConnectionEventMessage(params object[] args)
        {
            var connStatus = (connectionStatusEvents)args[1];

            TraceInfo($"!!!DEBUG!!! Handle Status Change to {connStatus} args count: {args.Length}");
            switch (connStatus)
            {
                case connectionStatusEvents.HUB_LOGIN_IN_PROGRESS:
                    TraceInfo("!!!DEBUG!!! Connecting ...");

                    ConnectionStatus = DatafeedConnectionStatus.Initialized;
                    break;

                // On login complete, account exposures are requested; if that throws, the error is
                // logged and the status is left unchanged.
                case connectionStatusEvents.HUB_LOGIN_COMPLETE:
                    TraceInfo("!!!DEBUG!!! Login complete ...");

                    try
                    {
                        // request some account info on it
                        comController.GET_ACCOUNT_EXPOSURES();
                    }
                    catch (Exception exception)
                    {
                        TraceException($"In case connectionStatusEvents.HUB_LOGIN_COMPLETE: get account exposures error {exception}");
                        return;
                    }

                    break;

                case connectionStatusEvents.HUB_LOGIN_FAILED:
                    ConnectionStatus = DatafeedConnectionStatus.Disconnected;
                    TraceInfo("Check log for login failure!");
                    break;

                case connectionStatusEvents.HUB_OFFLINE:
                case connectionStatusEvents.LOGOUT_COMPLETE:
                    ConnectionStatus = DatafeedConnectionStatus.Disconnected;
                    break;
                case connectionStatusEvents.ACCT_POSITIONS_RETREIVED:
                    ConnectionStatus = DatafeedConnectionStatus.Initialized;
                    break;
                case connectionStatusEvents.ACCT_MARKET_POSITION_UPDATE:
                    break;
                case connectionStatusEvents.HUB_ONLINE:
                    if (ConnectionStatus == DatafeedConnectionStatus.Disconnected)
                    {
                        ConnectionStatus = DatafeedConnectionStatus.Initialized;
                    }

                    break;
            }
        }

        /// <summary>
        /// Logs each name and value pair of a response. Lines of the order reconciliation cache
        /// that contain both a space and '=' are split on either character, and the token after an
        /// "rp-order-id" key becomes an order notification. For example "rp-order-id=77 side=B"
        /// gives the Id "77".
        /// </summary>
        private void TraceDetailedMessage(RResponse response)
        {
            try
            {
                var results = response.resultList.ToList();
                var statusResponse = response.resultList.ToList().Select(x => $"{x.name} = {x.value}").ToArray();

                TraceMessage(string.Join(Environment.NewLine, statusResponse));

                foreach (var result in results.Where(r => r.name.Equals("top_in_orders_reconciliation_cache")))
                {
                    TraceMessage(result.value);
                    var cache = new List<OrderNotification>();
                    foreach (var text in result.value.Split('\n'))
                    {
                        if (text.EndsWith(";"))
                            text.Replace(";", "");

                        TraceMessage(text);

                        if (!((string)text).Contains(" ") || !((string)text).Contains("="))
                            continue;

                        // find empty char or =
                        var textArray = text.Split(' ', '=');

                        TraceMessage(string.Join(Environment.NewLine, textArray));

                        if (!textArray[0].Equals("rp-order-id"))
                            continue;

                        cache.Add(new OrderNotification
                        {
                            RpOrderId = textArray[1], RpOrderIdSpecified = true                            
                        });
                    }
                }
            }
            catch (Exception e)
            {
                TraceException($"Response for trace message not found {e}");
            }
        }

        private static void TraceMessage(params object[] args)
        {
            var traceStackFrame = new StackFrame(1);
            var traceCallingMethodName = traceStackFrame.GetMethod().Name;
            var message = string.Join(", ", args);

            if (typeof(RithmicDatafeed).Assembly
                    .GetName().Version.ToString().Split('.')
                    .Select(int.Parse).All(v => v != 0))
                Log.Info($"API REQUEST {traceCallingMethodName} :{message}");
            else
                System.Diagnostics.Trace.WriteLine($"API REQUEST {traceCallingMethodName} :{message}");
        }
        /// <summary>
        /// Starts the login-manager login with the given credentials. The loginSuccessful handler
        /// is removed before it is added so it is attached only once. The system name is resolved
        /// through FindMatchingSystem, and the response handler is stored after phase one has
        /// begun.
        /// </summary>
        private void Connect(string user,
            string password, string gateway,
            string system, StrExHandlerDelegate responseMessageHandler)
        {
            TraceInfo("===> RRCBridge_Connect unauthorized");

            if (_api == null)
            {
                TraceInfo("Error:API instance is null");
                return;
            }

            _api.loginSuccessful -= OnLoginSuccessful;

            _api.loginSuccessful += OnLoginSuccessful;
            _api.configureSystemFromCmdLine();
            _api.user = user;
            _api.password = password;
            _api.gateway = gateway;
            var matchingConnection = FindMatchingSystem(_api.system, _api, system);
            _api.system = matchingConnection.name;
            // The handler is called synchronously with the status in args[1], which is where
            // HandleConnectionEventMessage reads it, so the status becomes Initialized before
            // phase one begins.
            responseMessageHandler("connecting", connectionStatusEvents.HUB_LOGIN_IN_PROGRESS);

           
            {
                _api.domain = 0;
                _api.loginManager.loginComplete +=
                    new LoginComplete(_api_responseHandler);
                _api.loginManager.responseHandler +=
                    new HandleResponse(_api_responseHandler);
                _api.loginManager.beginLoginPhase1();
            }

            _responseMessageHandler = responseMessageHandler;
        }

        /// <summary>
        /// Handles login-manager callbacks, which need at least four arguments. A preliminary hub
        /// state in args[3] sends the stored credentials and stops there; every other call maps the
        /// status in args[1] the same way as HandleConnectionEventMessage, except that login
        /// complete also requests market position updates before exposures.
        /// </summary>
        private void _api_responseHandler(params object[] args)
        {
            var connState = (HubConnectionState)args[3];

            if (connState == HubConnectionState.HLR_PRELIM_LOGIN_SUCCESSFUL)
            {
                TraceInfo("Login successful, but system is not yet online");
                _api.loginManager.login(_api.user, _api.password);
                return;
            }



            var Status = (connectionStatusEvents)args[1];
            TraceInfo($"HandleStatusChange {Status}");
            switch (Status)
            {
                case connectionStatusEvents.HUB_LOGIN_IN_PROGRESS:
                    TraceInfo("Connecting ...");
                    break;
                case connectionStatusEvents.HUB_LOGIN_COMPLETE:
                    TraceInfo("Login complete ...");
                    try
                    {
                        // request some account info on it
                        comController.REQUEST_MARKET_POSITION_UPDATES();
                        comController.GET_ACCOUNT_EXPOSURES();
                    }
                    catch (Exception exception)
                    {
                        TraceException($"In case connectionStatusEvents.HUB_LOGIN_COMPLETE: get account exposures error {exception}");
                        return;
                    }
                    break;
                case connectionStatusEvents.HUB_LOGIN_FAILED:
                    ConnectionStatus = DatafeedConnectionStatus.Disconnected;
                    TraceInfo("Check log for login failure!");
                    break;
                case connectionStatusEvents.HUB_OFFLINE:
                case connectionStatusEvents.LOGOUT_COMPLETE:
                    ConnectionStatus = DatafeedConnectionStatus.Disconnected;
                    break;
                case connectionStatusEvents.ACCT_POSITIONS_RETREIVED:
                    ConnectionStatus = DatafeedConnectionStatus.Initialized;
                    break;
                case connectionStatusEvents.ACCT_MARKET_POSITION_UPDATE:
                    break;
                case connectionStatusEvents.HUB_ONLINE:
                    if (ConnectionStatus == DatafeedConnectionStatus.Disconnected)
                    {
                        ConnectionStatus = DatafeedConnectionStatus.Initialized;
                    }
                    break;
            }
        }

        /// <summary>
        /// A message of "exp" sets ConnectionLost, and any other message sets Initialized. It then
        /// asks for open orders and instrument privileges and detaches itself, so it runs once per
        /// attachment; if anything throws before the detach, the handler stays attached.
        /// </summary>
        private void OnLoginSuccessful(object sender, string message)
        {
            try
            {
                ConnectionStatus = message == "exp" ? DatafeedConnectionStatus.ConnectionLost : DatafeedConnectionStatus.Initialized;

                // The adapter-ready check only writes a log line; the requests below are sent
                // whether or not the adapter is ready.
                if (!comController.IsAdapterReady())
                {
                    /* If brackets or position protection or instructions are up to the API, you will need to 
                    * wait until EXCHANGE_ORDER_NOTIF_OPEN_CONTRACTS message is received before sending a
                    * new sellOrderPositionProtect or buyOrderPositionProtect request. This is because the
                    * ID's used by the comController class are recycled while these messages delivered directly
                    * to OpenContracts are not.
                    */
                    TraceInfo("Happyly Waiting to receive all orders in the PassThrough\nGo get a coffee and relax :)\n");
                }

                // send a message to the OpenContracts window requesting the same stuff
                comController.PassThroughOpenOrdersRequested();

                comController.QUERY_INSTRUMENT_PRIVLAGES();

                _api.loginSuccessful -= OnLoginSuccessful;
            }
            catch (Exception exception)
            {
                TraceException($"OnLoginSuccessful caused an exception: {exception}");
            }
        }

        #endregion

        #region Level 2

        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update
        {
            add { _newLevel2Update += value; }
            remove { _newLevel2Update -= value; }
        }

        public void FireDayOhlcvPartChanged(DayOHLCVPartChangedEventArgs e)
        {
        }

        #endregion
        #endregion


        #region Ask/Bid Historical Room

        /// <summary>
        /// Gives back the result of LoadAskBidHistory, which holds empty ask and bid arrays; a null
        /// request returns null.
        /// </summary>
        public async Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request)
        {
            if (request == null)
            {
                TraceException("Cannot request AskBid history - request is null!");
                return null;
            }

            TraceInfo("Enter AsyncGetAskBidHistory(requestId: {0}, request: {1})", requestId, request);

            return await LoadAskBidHistory(request, request.PeriodicityValueWithinDataType, requestId);
        }

        /// <summary>
        /// Loads on a background task and calls back only when the request has not been cancelled
        /// by then, inside a native call with warnings suppressed.
        /// </summary>
        public void AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request, DatafeedAskBidHistoryCallback callback)
        {
            if (request == null)
            {
                TraceException("Cannot request AskBid history - request is null!");
                return;
            }

            TraceInfo("Enter AsyncGetAskBidHistory(requestId: {0}, request: {1})", requestId, request);

            Task.Factory.StartNew(async () =>
            {
                var result = await LoadAskBidHistory(request, request.PeriodicityValueWithinDataType, requestId);
                TraceInfo($"<-- GetAskBidHistory: isCancell:{request.IsCancelled}  tok.IsCancellationRequested: false");

                ExecuteNativeCall("Load Ask Bid History by request Id",
                  () =>
                  {
                      if (request.IsCancelled == false)
                      {
                          callback(this, requestId, request, result);
                      }
                  },
                    suppressWarnings: true);
            }

            );
        }

        public void StopGetAskBidHistory(int requestId)
        {
        }

        #region Helpers        

        /// <summary>
        /// Completes synchronously with empty ask and bid series, since the method contains no
        /// await.
        /// </summary>
        private async Task<AskBidHistoryData> LoadAskBidHistory(DatafeedHistoryRequest request, int periodicity, int requestId)
        {
            if (request == null)
            {
                TraceException("Cannot request AskBid history - request is null!");
                return null;
            }

            return new AskBidHistoryData()
            {
                Ask = new BarsPeriodType[] { },
                Bid = new BarsPeriodType[] { }
            };
        }
        #endregion
        #endregion


        #region Options Datafeed
        public event EventHandler<OptionUpdateArgs> NewOptionsUpdate
        {
            add { /* no-op */ }
            remove { /* no-op */ }
        }

        /// <summary>
        /// Tells the options manager to request option parameters one future expiration at a time.
        /// </summary>
        public bool RequestOptionsForSingleFutureExpirationInTime => true;

        /// <summary>
        /// Returns a task that completes at once with the option parameters stored under a key
        /// built from the local symbol and exchange values, not from the translated instrument
        /// symbols. On completion the result, which may be null, is also written to
        /// AvailableOptionsParameters.
        /// </summary>
        public Task<AvailableOptionsParameters> GetAvailableOptionsParametersAsync(IInstrument masterInstrument, CancellationToken ct)
        {
            var symbol = "";
            var exchange = "";

            var (instrumentSymbol, optionSymbol) = TranslateOptionsInstrumentSymbol(masterInstrument);
            PlaceOptionsSubRequest(symbol, exchange, instrumentSymbol, optionSymbol, ct);

            var option_request_taskcomplete = new TaskCompletionSource<AvailableOptionsParameters>();
            // If the token is already cancelled, Register runs the callback immediately, so the
            // source ends cancelled and the TrySetResult below has no effect.
            ct.Register(() => option_request_taskcomplete.TrySetCanceled(ct));
            // No engine callback answers the sub-request, so the request completes here with the parameters
            // known for the instrument, or with none (null, which the options manager takes as no options).
            _availableOptionsParams.TryGetValue($"{symbol}_{exchange}", out var known);
            option_request_taskcomplete.TrySetResult(known);

            // The continuation is scheduled with the same token, so cancellation can cancel the
            // continuation task itself instead of running the IsCanceled branch.
            var results = option_request_taskcomplete.Task.ContinueWith(t =>
             {
                 AvailableOptionsParameters result = null;
                 if (t.IsCanceled)
                 {
                     result = _availableOptionsParams[$"{symbol}_{exchange}"];
                 }
                 else if (t.IsCompleted)
                 {
                     AvailableOptionsParameters = t.Result;
                     result = t.Result;
                 }
                 return result;
             }, ct);
            return results;
        }

        private void PlaceOptionsSubRequest(string symbol, string exchange, string instrumentSymbol, string optionSymbol, CancellationToken ct)
        {
        }

        public void SubscribeOptionsUpdates(IInstrument option)
        {
        }

        public SubscribeType UnSubscribeOptions(IInstrument option)
        {
            return SubscribeType.None;
        }

        #endregion
    }
}
