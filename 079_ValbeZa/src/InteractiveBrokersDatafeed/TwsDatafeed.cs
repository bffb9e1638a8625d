using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using HistoryLoading;
using IBDatafeedCaching;
using IBConnectParamsUI;
using IBDatafeedConstants;
using InteractiveBrokersBridge;
using ValbeZa.Helper;
using ValbeZa.IBDatafeed;
using ValbeZa.IBDatafeed.TwsApi;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using Contract = IBApi.Contract;
using IBOrder = IBApi.Order;

namespace InteractiveBrokersDatafeed
{
    /// <summary>
    /// The Interactive Brokers datafeed: TwsEventWrapper connects to the TWS / Gateway API port at
    /// the connection's host and port with its client id; the gateway's next valid order id ends
    /// the handshake. An instrument's contract is resolved once through the gateway's contract
    /// details and then taken from the contract cache, which the core's permanent cache keeps
    /// between runs. History asks historical bars (TRADES) ending on the request's last day;
    /// Level 1 subscribes market data (bid, ask, last, volume ticks); orders are placed under the
    /// ids the gateway hands out and follow its order status.
    /// </summary>
    internal sealed class TwsDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedLevel1, IDatafeedOrders
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly TimeSpan AnswerTimeout = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan HistoryTimeout = TimeSpan.FromSeconds(30);
        private static readonly int[] MinuteSizes = { 30, 20, 15, 10, 5, 3, 2, 1 };
        private readonly object sync = new object();
        private readonly Dictionary<int, HistoryRequest> history = new Dictionary<int, HistoryRequest>();
        private readonly Dictionary<int, Level1State> level1 = new Dictionary<int, Level1State>();
        private readonly Dictionary<int, ITradingOrder> orders = new Dictionary<int, ITradingOrder>();
        private readonly Dictionary<int, ContractRequest> contractRequests = new Dictionary<int, ContractRequest>();
        private readonly ContractCache contractCache;
        private readonly ManualResetEventSlim handshake = new ManualResetEventSlim();
        private TwsEventWrapper wrapper;
        private List<string> accounts = new List<string>();
        private int nextTickerId = 1;
        private int nextOrderId;
        private bool isPaper = true;

        public TwsDatafeed(IBDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            contractCache = new ContractCache(this);
            contractCache.Load();
        }

        public override string Name => "Interactive Brokers";

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; } = DatafeedConnectionStatus.Disconnected;

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;
        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
        }

        private string GetParameter(string name, string defaultValue)
        {
            object value;
            return ConnectParameters.TryGetValue(name, out value) && !string.IsNullOrWhiteSpace(value as string) ? ((string)value).Trim() : defaultValue;
        }

        /// <summary>
        /// Connects to the API port (7497 for paper trading, 7496 live, unless the connection names
        /// one) and waits for the gateway's next valid id; throws when nothing answers there.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            isPaper = GetParameter(IBConnectParamsControl.TradingModeParameter, TradingMode.Paper.ToString()) != TradingMode.Live.ToString();
            var host = GetParameter(IBConnectParamsControl.HostParameter, "127.0.0.1");
            var port = int.Parse(GetParameter(IBConnectParamsControl.PortParameter, isPaper ? "7497" : "7496"), Invariant);
            var clientId = int.Parse(GetParameter(IBConnectParamsControl.ClientIdParameter, "1"), Invariant);
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            handshake.Reset();
            wrapper = new TwsEventWrapper(null);
            wrapper.Error += OnError;
            wrapper.AddNextValidIdHandler(OnNextValidId);
            wrapper.AddManagedAccountsHandler(OnManagedAccounts);
            wrapper.AddConnectionClosedHandler(OnConnectionClosed);
            wrapper.AddContractDetailsHandler(OnContractDetails);
            wrapper.AddContractDetailsEndHandler(OnContractDetailsEnd);
            wrapper.AddHistoricalDataHandler(OnHistoricalData);
            wrapper.RequestCompleted += OnRequestCompleted;
            wrapper.AddTickPriceHandler(OnTickPrice);
            wrapper.AddTickSizeHandler(OnTickSize);
            wrapper.AddOrderStatusHandler(OnOrderStatus);
            try
            {
                wrapper.ScheduleRequest(host, port, clientId, false, cancellationToken);
                if (!handshake.Wait(AnswerTimeout))
                    throw new TimeoutException(string.Format("Interactive Brokers: the API at {0}:{1} did not answer", host, port));
            }
            catch (Exception)
            {
                ((IDisposable)wrapper).Dispose();
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
                throw;
            }
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
            lock (sync)
                foreach (var subscription in level1.ToList())
                    RequestMarketData(subscription.Key, subscription.Value.Instrument);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            if (wrapper != null)
                ((IDisposable)wrapper).Dispose();
            List<int> contractIds;
            lock (sync)
            {
                history.Clear();
                contractIds = contractRequests.Keys.ToList();
            }
            foreach (var reqId in contractIds)
                CompleteContract(reqId);
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnError(object sender, ErrMsgEventArgs e)
        {
            LogWarning("Interactive Brokers: {0}", e.ErrorMsg);
            // A refused contract request ends it: the instrument's own contract is asked instead.
            // A refused history request fails.
            CompleteContract(e.ID);
            CompleteHistory(e.ID, true);
        }

        private void OnNextValidId(object sender, NextValidIdEventArgs e)
        {
            lock (sync)
                nextOrderId = Math.Max(nextOrderId, e.OrderId);
            handshake.Set();
        }

        private void OnManagedAccounts(object sender, ManagedAccountsEventArgs e)
        {
            accounts = e.AccountsList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private void OnConnectionClosed(object sender, ConnectionClosedEventArgs e)
        {
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
                return;
            SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
            ReconnectRequested?.Invoke(this, EventArgs.Empty);
        }

        private static Contract GetContract(IInstrument instrument)
        {
            string secType;
            switch (instrument.InstrumentType)
            {
                case InstrumentType.Future: secType = "FUT"; break;
                case InstrumentType.Index: secType = "IND"; break;
                case InstrumentType.Currency: secType = "CASH"; break;
                case InstrumentType.Option: secType = "OPT"; break;
                case InstrumentType.CFD: secType = "CFD"; break;
                default: secType = "STK"; break;
            }
            return new Contract { Symbol = instrument.Symbol, SecType = secType, Exchange = "SMART", Currency = instrument.Currency.ToString() };
        }

        #region Contracts

        private sealed class ContractRequest
        {
            public Contract Asked;
            public Contract Found;
            public TaskCompletionSource<Contract> Answer = new TaskCompletionSource<Contract>();
        }

        /// <summary>
        /// The instrument's contract with its contract id: from the cache when a contract of its
        /// symbol, security type and currency was resolved before, else from the gateway's
        /// contract details (the instrument's own contract when the gateway finds none).
        /// </summary>
        private Task<Contract> ResolveContract(IInstrument instrument)
        {
            var asked = GetContract(instrument);
            var request = new ContractRequest { Asked = asked };
            var reqId = NewTickerId();
            lock (sync)
            {
                var cached = contractCache.FindContracts(asked.Symbol, "", asked.SecType).FirstOrDefault(c => c.Currency == asked.Currency);
                if (cached != null)
                    return Task.FromResult(cached);
                contractRequests[reqId] = request;
            }
            wrapper.RequestContractDetails(reqId, asked);
            Task.Delay(AnswerTimeout).ContinueWith(t => CompleteContract(reqId));
            return request.Answer.Task;
        }

        private void OnContractDetails(object sender, ContractDetailsEventArgs e)
        {
            lock (sync)
            {
                ContractRequest request;
                if (!contractRequests.TryGetValue(e.ReqId, out request))
                    return;
                contractCache.AddContractDetails(e.ContractDetails);
                if (request.Found == null)
                    request.Found = e.ContractDetails.Contract;
            }
        }

        private void OnContractDetailsEnd(object sender, ContractDetailsEndEventArgs e)
        {
            CompleteContract(e.ReqId);
        }

        private void CompleteContract(int reqId)
        {
            ContractRequest request;
            lock (sync)
            {
                if (!contractRequests.TryGetValue(reqId, out request))
                    return;
                contractRequests.Remove(reqId);
                if (request.Found != null)
                    contractCache.Save();
            }
            request.Answer.TrySetResult(request.Found ?? request.Asked);
        }

        #endregion

        private int NewTickerId()
        {
            return Interlocked.Increment(ref nextTickerId);
        }

        #region History

        private sealed class HistoryRequest
        {
            public int RequestId;
            public DatafeedHistoryRequest Request;
            public HistoryBarsState State;
        }

        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        public DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        /// <summary>
        /// The API's bar sizes: 1, 2, 3, 5, 10, 15, 20 or 30 minutes; another minute or hour frame
        /// is asked as the largest of these that divides it.
        /// </summary>
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            var kind = request.TimeFrame.RootTimeFrame.Periodicity;
            if (kind != DatafeedHistoryPeriodicity.Minute && kind != DatafeedHistoryPeriodicity.Hour)
                return request;
            var minutes = (int)(request.TimeFrame.GetSeconds() / 60);
            if (minutes % 60 == 0 && minutes <= 480)
                return request;
            var supported = MinuteSizes.First(m => minutes % m == 0);
            if (supported == minutes)
                return request;
            return new DatafeedHistoryRequest(request.Instrument, new TimeFrame(DatafeedHistoryPeriodicity.Minute, supported), request.FromDate, request.ToDate);
        }

        /// <summary>The bar size setting of a time frame ("5 mins", "1 hour", "1 day"…).</summary>
        private static string GetBarSize(ITimeFrame timeFrame)
        {
            var seconds = (int)timeFrame.GetSeconds();
            switch (timeFrame.RootTimeFrame.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Day: return "1 day";
                case DatafeedHistoryPeriodicity.Week: return "1 week";
                case DatafeedHistoryPeriodicity.Month: return "1 month";
                case DatafeedHistoryPeriodicity.Second: return seconds + " secs";
            }
            if (seconds % 3600 == 0)
                return seconds / 3600 == 1 ? "1 hour" : seconds / 3600 + " hours";
            return seconds == 60 ? "1 min" : seconds / 60 + " mins";
        }

        /// <summary>The duration back from the end: days up to a year, whole years beyond.</summary>
        private static string GetDuration(DateTime from, DateTime end)
        {
            var days = (int)Math.Ceiling((end - from.Date).TotalDays);
            return days <= 365 ? Math.Max(days, 1) + " D" : (int)Math.Ceiling(days / 365.0) + " Y";
        }

        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            var tickerId = NewTickerId();
            var state = new HistoryBarsState { BarStore = new BarStore(request.Instrument, request.TimeFrame), Callback = callback };
            lock (sync)
                history[tickerId] = new HistoryRequest { RequestId = requestId, Request = request, State = state };
            var end = request.ToDate.Date.AddDays(1);
            ResolveContract(request.Instrument).ContinueWith(t =>
                wrapper.RequestHistoricalData(tickerId, t.Result, end.ToString("yyyyMMdd HH:mm:ss", Invariant),
                    GetDuration(request.FromDate, end), GetBarSize(request.TimeFrame), WhatToShow.Trades, 0, 1, false, null));
            // A request the gateway neither ends nor refuses ends with the bars it has.
            Task.Delay(HistoryTimeout).ContinueWith(t => CompleteHistory(tickerId));
        }

        /// <summary>A bar's time: "yyyyMMdd HH:mm:ss" (two spaces at times), or "yyyyMMdd" for days and longer.</summary>
        private static DateTime ParseBarTime(string time)
        {
            return DateTime.ParseExact(string.Join(" ", time.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)),
                new[] { "yyyyMMdd HH:mm:ss", "yyyyMMdd" }, Invariant, DateTimeStyles.None);
        }

        private void OnHistoricalData(object sender, HistoricalDataEventArgs e)
        {
            HistoryRequest pending;
            lock (sync)
                if (!history.TryGetValue(e.ReqId, out pending))
                    return;
            var bar = e.Bar;
            var timestamp = ParseBarTime(bar.Time);
            if (timestamp < pending.Request.FromDate.Date || timestamp >= pending.Request.ToDate.Date.AddDays(1))
                return;
            pending.State.BarStore.Add(new Bar(timestamp, bar.Open, bar.High, bar.Low, bar.Close, (long)bar.Volume));
            pending.State.ReceivedBars++;
        }

        private void OnRequestCompleted(object sender, RequestCompletedEventArgs e)
        {
            CompleteHistory(e.ReqId);
        }

        /// <summary>
        /// A refused request reaches the history manager as its error code (DATAFEED_ERROR, -4) in
        /// the id, with no bars: the range stays unloaded.
        /// </summary>
        private void CompleteHistory(int tickerId, bool refused = false)
        {
            HistoryRequest pending;
            lock (sync)
            {
                if (!history.TryGetValue(tickerId, out pending))
                    return;
                history.Remove(tickerId);
            }
            pending.State.IsComplete = true;
            pending.State.Callback(this, refused ? -4 : pending.RequestId, pending.Request, refused ? null : pending.State.BarStore);
        }

        public void StopAsyncGet(int requestId)
        {
            lock (sync)
                foreach (var tickerId in history.Where(h => h.Value.RequestId == requestId).Select(h => h.Key).ToList())
                    history.Remove(tickerId);
        }

        #endregion

        #region Level 1

        private sealed class Level1State
        {
            public Instrument Instrument;
            public double Bid;
            public double Ask;
            public double Last;
            public long Volume;
        }

        public void Subscribe(Instrument instrument)
        {
            var tickerId = NewTickerId();
            lock (sync)
                level1[tickerId] = new Level1State { Instrument = instrument };
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                RequestMarketData(tickerId, instrument);
        }

        private void RequestMarketData(int tickerId, Instrument instrument)
        {
            ResolveContract(instrument).ContinueWith(t =>
            {
                lock (sync)
                    if (!level1.ContainsKey(tickerId))
                        return;
                wrapper.RequestMarketData(tickerId, t.Result, "", false, false, null);
            });
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            List<int> tickerIds;
            lock (sync)
            {
                tickerIds = level1.Where(s => s.Value.Instrument == instrument).Select(s => s.Key).ToList();
                foreach (var tickerId in tickerIds)
                    level1.Remove(tickerId);
            }
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                foreach (var tickerId in tickerIds)
                    wrapper.CancelMarketData(tickerId);
            return SubscribeType.Level1;
        }

        /// <summary>Tick fields 1 bid, 2 ask, 4 last: each hands on the subscription's quote.</summary>
        private void OnTickPrice(object sender, TickPriceEventArgs e)
        {
            Level1State state;
            lock (sync)
            {
                if (!level1.TryGetValue(e.TickerId, out state))
                    return;
                switch (e.Field)
                {
                    case 1: state.Bid = e.Price; break;
                    case 2: state.Ask = e.Price; break;
                    case 4: state.Last = e.Price; break;
                    default: return;
                }
            }
            NewQuote?.Invoke(this, new Level1QuoteEventArgs(new PersistentLevel1Quote(state.Instrument, state.Ask, state.Bid, state.Last, 0, 0, state.Volume, DateTime.Now)));
        }

        /// <summary>Tick field 8: the day's volume.</summary>
        private void OnTickSize(object sender, TickSizeEventArgs e)
        {
            Level1State state;
            lock (sync)
                if (e.Field == 8 && level1.TryGetValue(e.TickerId, out state))
                    state.Volume = e.Size;
        }

        #endregion

        #region Orders

        private void RaiseOrderChanged(ITradingOrder order, OrderState state, string newOrderNumber, string message, double filledPrice = 0)
        {
            OrderChanged?.Invoke(this, new OrderChangedEventArgs
            {
                OrderNumber = string.IsNullOrEmpty(order.OrderNumber) ? order.Id.ToString(Invariant) : order.OrderNumber,
                NewOrderNumber = newOrderNumber,
                LastChange = DateTime.Now,
                OrderState = state,
                OrderType = order.Type,
                Price = order.Price,
                StopPrice = order.StopPrice,
                Quantity = order.Quantity,
                DatafeedMessage = message,
                FilledPrice = filledPrice,
            });
        }

        private static string GetOrderType(OrderType type)
        {
            switch (type)
            {
                case OrderType.Limit: return "LMT";
                case OrderType.Stop: return "STP";
                case OrderType.StopLimit: return "STP LMT";
                default: return "MKT";
            }
        }

        /// <summary>Places the order under the next valid id, which becomes its order number.</summary>
        public void SubmitOrder(ITradingOrder order)
        {
            int orderId;
            lock (sync)
            {
                orderId = nextOrderId++;
                orders[orderId] = order;
            }
            RaiseOrderChanged(order, OrderState.PendingSubmit, orderId.ToString(Invariant), null);
            ResolveContract(order.Instrument).ContinueWith(t => wrapper.PlaceOrder(orderId, t.Result, CreateOrder(orderId, order)));
        }

        private IBOrder CreateOrder(int orderId, ITradingOrder order)
        {
            return new IBOrder
            {
                OrderId = orderId,
                Action = order.OrderDirection == OrderDirection.Sell ? "SELL" : "BUY",
                TotalQuantity = order.Quantity,
                OrderType = GetOrderType(order.Type),
                LmtPrice = order.Price,
                AuxPrice = order.StopPrice,
                Tif = order.Tif == TimeInForce.Gtc ? "GTC" : "DAY",
                Account = accounts.FirstOrDefault(),
            };
        }

        /// <summary>An order's status: PreSubmitted and Submitted work, Filled, Cancelled, Inactive (refused).</summary>
        private void OnOrderStatus(object sender, OrderStatusEventArgs e)
        {
            ITradingOrder order;
            lock (sync)
                if (!orders.TryGetValue(e.OrderId, out order))
                    return;
            switch (e.Status)
            {
                case "PreSubmitted":
                case "Submitted":
                    RaiseOrderChanged(order, e.Filled > 0 ? OrderState.PartFilled : OrderState.Working, null, null, e.AvgFillPrice);
                    break;
                case "Filled":
                    RaiseOrderChanged(order, OrderState.Filled, null, null, e.AvgFillPrice);
                    break;
                case "PendingCancel":
                    RaiseOrderChanged(order, OrderState.PendingCancel, null, null);
                    break;
                case "Cancelled":
                case "ApiCancelled":
                    RaiseOrderChanged(order, OrderState.Cancelled, null, null);
                    break;
                case "Inactive":
                    RaiseOrderChanged(order, OrderState.Rejected, null, e.WhyHeld);
                    break;
            }
        }

        /// <summary>Placing an order again under its id changes it.</summary>
        public void ReplaceOrder(ITradingOrder order)
        {
            int orderId;
            if (!int.TryParse(order.OrderNumber, NumberStyles.Integer, Invariant, out orderId))
            {
                RaiseOrderChanged(order, OrderState.ReplaceRejected, null, "Interactive Brokers: the order has no order id");
                return;
            }
            lock (sync)
                orders[orderId] = order;
            ResolveContract(order.Instrument).ContinueWith(t => wrapper.PlaceOrder(orderId, t.Result, CreateOrder(orderId, order)));
        }

        public void CancelOrder(ITradingOrder order)
        {
            int orderId;
            if (!int.TryParse(order.OrderNumber, NumberStyles.Integer, Invariant, out orderId))
            {
                RaiseOrderChanged(order, OrderState.CancelRejected, null, "Interactive Brokers: the order has no order id");
                return;
            }
            wrapper.CancelOrder(orderId);
        }

        public void CancelAllOrders(IAccount account)
        {
            List<int> orderIds;
            lock (sync)
                orderIds = orders.Keys.ToList();
            foreach (var orderId in orderIds)
                wrapper.CancelOrder(orderId);
        }

        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return accounts.Select(number => new DatafeedAccount { AccountNumber = number, Currency = Currencies.USD, IsDemo = isPaper });
        }

        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return new List<RecoveredOrder>();
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return new List<RecoveredOrder>();
        }

        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            return timeInForce == TimeInForce.Day || timeInForce == TimeInForce.Gtc;
        }

        public double GetMargin(IAccount account, IInstrument instrument) => 0;

        public int GetStopDistance(IAccount account, IInstrument instrument) => 0;

        public int GetMinQuantity(IAccount account, IInstrument instrument) => 1;

        public int GetMaxQuantity(IAccount account, IInstrument instrument) => int.MaxValue;

        public int GetMinStepQuantity(IAccount account, IInstrument instrument) => 1;

        public int GetQuantityDivider(IAccount account, IInstrument instrument) => 1;

        #endregion
    }
}
