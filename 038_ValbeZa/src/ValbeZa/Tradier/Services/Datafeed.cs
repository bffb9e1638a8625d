using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using OAuthLogin;
using StreamingRequests;
using Trading.Orders;
using Trading.Requests;
using TradierInternals;
using UserProfileRequests;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Commands.Requests;
using ValbeZa.Tradier.Entities;
using ValbeZa.Tradier.Helpers;
using App.Tradier.TimeAndSales;

namespace ValbeZa.Tradier.Services
{
    /// <summary>
    /// The brokerage's datafeed: connects with the connection's access token (the user profile must
    /// answer), opens a market-events session, asks for history bars and time-and-sales ticks, reads the subscribed
    /// instruments' quotes from the session's events, and sends and cancels the account's orders, all
    /// through the request dispatcher. The API's
    /// address is the environment's (OAuthClient.ApiEndpoint), or the connection's "ApiEndpoint".
    /// </summary>
    internal sealed class Datafeed : DatafeedBase, IDatafeedHistory, IDatafeedTicks, IDatafeedLevel1, IDatafeedOrders, IDatafeedPositions
    {
        public const string EnvironmentParameter = "Environment";
        public const string AccountNumberParameter = "AccountNumber";
        public const string AccessTokenParameter = "AccessToken";
        public const string ShowOrderConfirmParameter = "ShowOrderRequestConfirmDialog";
        public const string OrderPollingParameter = "OrderPollingFrequencyMS";
        public const string ApiEndpointParameter = "ApiEndpoint";

        private static readonly TimeSpan QuoteInterval = TimeSpan.FromSeconds(1);
        private readonly object _sync = new object();
        private readonly object _quotePoll = new object();
        private readonly HashSet<Instrument> _subscribed = new HashSet<Instrument>();
        private readonly HashSet<int> _pendingHistory = new HashSet<int>();
        private RequestDispatcher _dispatcher;
        private string _sessionId;
        private Timer _quoteTimer;
        private Timer _orderTimer;
        private TradierAccountType _accountType;
        private List<string> _accounts = new List<string>();
        private readonly Dictionary<string, ITradingOrder> _openOrders = new Dictionary<string, ITradingOrder>();

        public Datafeed(TradierDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
        }

        public override string Name => API.Datafeed.Module.ValbeZaDatafeedName;

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; } = DatafeedConnectionStatus.Disconnected;

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
        }

        private string GetParameter(string name)
        {
            object value = null;
            ConnectParameters?.TryGetValue(name, out value);
            return value as string;
        }

        /// <summary>
        /// Throws with the API's message when the profile request is refused.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            TradierAccountType accountType;
            if (!Enum.TryParse(GetParameter(EnvironmentParameter), out accountType))
                accountType = TradierAccountType.Sandbox;
            _accountType = accountType;
            var client = new OAuthClient(GetParameter(AccessTokenParameter));
            var endpoint = GetParameter(ApiEndpointParameter);
            if (!string.IsNullOrEmpty(endpoint))
                client.ApiEndpoint[accountType] = endpoint;
            _dispatcher = new RequestDispatcher(client, accountType, null);

            try
            {
                var profile = Send(new UserProfileRequest());
                if (profile.HasError)
                    throw new InvalidOperationException("Tradier: " + profile.ErrorMessage);
                _accounts = profile.Accounts ?? new List<string>();
                var session = Send(new StreamingSessionRequest());
                if (session.HasError)
                    throw new InvalidOperationException("Tradier: " + session.ErrorMessage);
                _sessionId = session.SessionId;
            }
            catch (Exception)
            {
                _dispatcher.Shutdown();
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
                throw;
            }
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
            _quoteTimer = new Timer(_ => RequestQuotes(), null, TimeSpan.Zero, QuoteInterval);
            int pollingMs;
            if (int.TryParse(GetParameter(OrderPollingParameter), out pollingMs) && pollingMs > 0)
                _orderTimer = new Timer(_ => PollOrders(), null, pollingMs, pollingMs);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            _quoteTimer?.Dispose();
            _quoteTimer = null;
            _orderTimer?.Dispose();
            _orderTimer = null;
            _dispatcher?.Shutdown();
            lock (_sync)
                _pendingHistory.Clear();
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private TResponse Send<TResponse>(IApiRequest<TResponse> request) where TResponse : ApiResponse, new()
        {
            request.Init();
            return _dispatcher.Process(request);
        }

        #region History

        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        public DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        /// <summary>
        /// Intraday bars come in 1, 5 or 15 minutes: another minute or hour frame is asked as the
        /// largest of these that divides it; days, weeks and months as they are.
        /// </summary>
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            var kind = request.TimeFrame.RootTimeFrame.Periodicity;
            if (kind != DatafeedHistoryPeriodicity.Minute && kind != DatafeedHistoryPeriodicity.Hour)
                return request;
            var minutes = (int)(request.TimeFrame.GetSeconds() / 60);
            var supported = new[] { 15, 5, 1 }.First(m => minutes % m == 0);
            if (supported == minutes)
                return request;
            return new DatafeedHistoryRequest(request.Instrument, new TimeFrame(DatafeedHistoryPeriodicity.Minute, supported), request.FromDate, request.ToDate);
        }

        private static string GetInterval(ITimeFrame timeFrame)
        {
            switch (timeFrame.RootTimeFrame.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Day: return "daily";
                case DatafeedHistoryPeriodicity.Week: return "weekly";
                case DatafeedHistoryPeriodicity.Month: return "monthly";
                default: return timeFrame.GetSeconds() / 60 + "min";
            }
        }

        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            lock (_sync)
                _pendingHistory.Add(requestId);
            Task.Run(() =>
            {
                var store = new BarStore(request.Instrument, request.TimeFrame);
                try
                {
                    var response = Send(new GetHistoricalPricingRequest
                    {
                        Symbol = request.Instrument.Symbol,
                        Interval = GetInterval(request.TimeFrame),
                        StartDate = request.FromDate,
                        EndDate = request.ToDate,
                    });
                    if (response.HasError)
                        throw new InvalidOperationException(response.ErrorMessage);
                    var daily = request.TimeFrame.IsEod;
                    foreach (var bar in response.Data ?? new List<Bar>())
                    {
                        if (daily)
                            bar.Timestamp = bar.Timestamp.Date;
                        store.Add(bar);
                    }
                }
                catch (Exception e)
                {
                    LogWarning("History request {0} failed: {1}", request, e.Message);
                    store = null;
                }
                lock (_sync)
                    if (!_pendingHistory.Remove(requestId))
                        return;
                // A refusal or failure reaches the history manager as its error code (DATAFEED_ERROR) in the id, with no bars: the range stays unloaded.
                callback(this, store == null ? -4 : requestId, request, store);
            });
        }

        public void StopAsyncGet(int requestId)
        {
            lock (_sync)
                _pendingHistory.Remove(requestId);
        }

        /// <summary>The instrument's trades from the time-and-sales request ("tick" interval), one tick each.</summary>
        public void AsyncGetTicks(int requestId, IInstrument instrument, DateTime fromDateTime, DateTime toDateTime, DatafeedHistoryTicksCallback callback)
        {
            lock (_sync)
                _pendingHistory.Add(requestId);
            Task.Run(() =>
            {
                var ticks = new DatafeedTicksData(instrument as Instrument);
                try
                {
                    var response = Send(new TimeAndSalesRequest { Symbol = instrument.Symbol, Interval = "tick", StartDate = fromDateTime, EndDate = toDateTime });
                    if (response.HasError)
                        LogWarning("Ticks request {0} failed: {1}", instrument.Symbol, response.ErrorMessage);
                    ticks.AddRange(response.Ticks ?? new DatafeedTicksData());
                }
                catch (Exception e)
                {
                    LogWarning("Ticks request {0} failed: {1}", instrument.Symbol, e.Message);
                }
                lock (_sync)
                    if (!_pendingHistory.Remove(requestId))
                        return;
                callback(this, requestId, ticks);
            });
        }

        public void StopAsyncGetTicks(int requestId)
        {
            StopAsyncGet(requestId);
        }

        #endregion

        #region Level 1

        public void Subscribe(Instrument instrument)
        {
            lock (_sync)
                _subscribed.Add(instrument);
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            lock (_sync)
                _subscribed.Remove(instrument);
            return SubscribeType.Level1;
        }

        /// <summary>
        /// Reads each subscribed instrument's events from the market-events session and hands its
        /// quote on; a tick that comes while the last one still reads is skipped, so quotes keep
        /// their order.
        /// </summary>
        private void RequestQuotes()
        {
            if (!Monitor.TryEnter(_quotePoll))
                return;
            try
            {
                RequestSubscribedQuotes();
            }
            finally
            {
                Monitor.Exit(_quotePoll);
            }
        }

        private void RequestSubscribedQuotes()
        {
            List<Instrument> instruments;
            lock (_sync)
                instruments = _subscribed.ToList();
            foreach (var instrument in instruments)
            {
                try
                {
                    var request = new MarketEventsRequest { SessionId = _sessionId };
                    request.Symbols.Add(instrument.Symbol);
                    var quote = Send(request).Quote;
                    if (quote == null)
                        continue;
                    quote.SetInstrument(instrument);
                    NewQuote?.Invoke(this, new Level1QuoteEventArgs(quote));
                }
                catch (Exception e)
                {
                    LogWarning("Quotes of {0} failed: {1}", instrument.Symbol, e.Message);
                }
            }
        }

        #endregion

        #region Orders

        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        /// <summary>The connection's account number, else the profile's first account.</summary>
        private string AccountNumber => string.IsNullOrEmpty(GetParameter(AccountNumberParameter)) ? _accounts.FirstOrDefault() : GetParameter(AccountNumberParameter);

        private void RaiseOrderChanged(ITradingOrder order, OrderState state, string newOrderNumber, string message)
        {
            OrderChanged?.Invoke(this, new OrderChangedEventArgs
            {
                OrderNumber = string.IsNullOrEmpty(order.OrderNumber) ? order.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) : order.OrderNumber,
                NewOrderNumber = newOrderNumber,
                LastChange = DateTime.Now,
                OrderState = state,
                OrderType = order.Type,
                Price = order.Price,
                StopPrice = order.StopPrice,
                Quantity = order.Quantity,
                DatafeedMessage = message,
            });
        }

        /// <summary>
        /// Sends the order (an equity order: symbol, side, quantity, type, duration, limit and stop
        /// prices); the broker's order id becomes its order number and the order works, or the
        /// broker's refusal rejects it.
        /// </summary>
        public void SubmitOrder(ITradingOrder order)
        {
            Task.Run(() =>
            {
                var request = new OrderRequest(AccountNumber ?? string.Empty, string.Empty);
                request.AddQueryParameter("class", "equity");
                request.AddQueryParameter("symbol", order.Instrument.Symbol);
                request.AddQueryParameter("side", order.OrderDirection == OrderDirection.Sell ? "sell" : "buy");
                request.AddQueryParameter("quantity", order.Quantity);
                request.AddQueryParameter("type", order.Type.GetTradierOrderType());
                request.AddQueryParameter("duration", order.Tif == TimeInForce.Gtc ? "gtc" : "day");
                if (order.Type == OrderType.Limit || order.Type == OrderType.StopLimit)
                    request.AddQueryParameter("price", order.Price.ToString(Util.CurrentLocale));
                if (order.Type == OrderType.Stop || order.Type == OrderType.StopLimit)
                    request.AddQueryParameter("stop", order.StopPrice.ToString(Util.CurrentLocale));
                try
                {
                    var response = Send(request);
                    if (response.HasError || response.OrderId == null)
                    {
                        RaiseOrderChanged(order, OrderState.Rejected, null, response.ErrorMessage);
                        return;
                    }
                    lock (_sync)
                        _openOrders[response.OrderId] = order;
                    RaiseOrderChanged(order, OrderState.Working, response.OrderId, null);
                }
                catch (Exception e)
                {
                    RaiseOrderChanged(order, OrderState.Rejected, null, e.Message);
                }
            });
        }

        /// <summary>
        /// The API changes an order only by cancelling it and sending a new one, which the trading
        /// manager does itself: a replacement is refused.
        /// </summary>
        public void ReplaceOrder(ITradingOrder order)
        {
            RaiseOrderChanged(order, OrderState.ReplaceRejected, null, "Tradier: orders are cancelled and sent anew rather than replaced");
        }

        public void CancelOrder(ITradingOrder order)
        {
            Task.Run(() =>
            {
                try
                {
                    var response = Send(new CancelOrderRequest(AccountNumber ?? string.Empty, order.OrderNumber ?? string.Empty));
                    if (response.HasError)
                    {
                        RaiseOrderChanged(order, OrderState.CancelRejected, null, response.ErrorMessage);
                        return;
                    }
                    lock (_sync)
                        _openOrders.Remove(order.OrderNumber ?? string.Empty);
                    RaiseOrderChanged(order, OrderState.Cancelled, null, null);
                }
                catch (Exception e)
                {
                    RaiseOrderChanged(order, OrderState.CancelRejected, null, e.Message);
                }
            });
        }

        /// <summary>
        /// Every "order polling frequency" ms: each working order's status at the broker; an order the broker closed
        /// (filled, cancelled, expired, rejected) is reported in its new state and no longer polled.
        /// </summary>
        private void PollOrders()
        {
            List<KeyValuePair<string, ITradingOrder>> orders;
            lock (_sync)
                orders = _openOrders.ToList();
            foreach (var entry in orders)
            {
                try
                {
                    var status = Send(new App.Tradier.OrderStatus.GetOrderStatusRequest(AccountNumber ?? string.Empty, entry.Key));
                    if (status.HasError || status.Order == null || !status.Order.IsClosed)
                        continue;
                    lock (_sync)
                        if (!_openOrders.Remove(entry.Key))
                            continue;
                    RaiseOrderChanged(entry.Value, ToRecoveredOrder(status.Order).State, null, string.IsNullOrEmpty(status.Order.ReasonDescription) ? null : status.Order.ReasonDescription);
                }
                catch (Exception e)
                {
                    LogWarning("Order status of {0} failed: {1}", entry.Key, e.Message);
                }
            }
        }

        public event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        /// <summary>The account's positions at the broker, each on the instrument of its symbol.</summary>
        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {
            var response = Send(new AccountPositionsRequest(AccountNumber ?? string.Empty));
            if (response.Positions == null)
                LogWarning("Positions failed: {0}", response.ErrorMessage);
            var positions = response.Positions ?? new List<DatafeedPosition>();
            foreach (var position in positions)
                position.Instrument = Core?.InstrumentManager?.GetInstrument(position.Instrument.Symbol) as Instrument ?? position.Instrument;
            return positions;
        }

        public void CancelAllOrders(IAccount account)
        {
            List<ITradingOrder> orders;
            lock (_sync)
                orders = _openOrders.Values.ToList();
            foreach (var order in orders)
                CancelOrder(order);
        }

        /// <summary>
        /// The profile's accounts, each with the balances the user's balances request gives for it (none when that
        /// request fails).
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            var balances = Send(new UserBalancesRequests.UserBalancesRequest());
            if (balances.HasError)
                LogWarning("Balances failed: {0}", balances.ErrorMessage);
            return _accounts.Select(number =>
            {
                var account = balances.Accounts?.FirstOrDefault(a => a.AccountNumber == number) ?? new DatafeedAccount { AccountNumber = number };
                account.Currency = Currencies.USD;
                account.IsDemo = _accountType == TradierAccountType.Sandbox;
                return account;
            }).ToList();
        }

        /// <summary>The account's orders that the broker closed (filled, cancelled, expired, rejected) since the date.</summary>
        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return GetOrders(account).Where(o => o.IsClosed && o.TransactionDate >= fromDt).Select(ToRecoveredOrder).ToList();
        }

        /// <summary>The account's orders that still work at the broker, as the account-orders request reads them.</summary>
        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return GetOrders(account).Where(o => !o.IsClosed).Select(ToRecoveredOrder).ToList();
        }

        private List<TOrder> GetOrders(IAccount account)
        {
            var number = string.IsNullOrEmpty(account?.Name) || !_accounts.Contains(account.Name) ? AccountNumber : account.Name;
            var response = Send(new AccountOrdersRequest(number ?? string.Empty));
            if (response.Orders == null)
                LogWarning("Orders of {0} failed: {1}", number, response.ErrorMessage);
            var orders = response.Orders ?? new List<TOrder>();
            orders.ForEach(o => o.SetAccount(number));
            return orders;
        }

        private static RecoveredOrder ToRecoveredOrder(TOrder order)
        {
            OrderState state;
            switch (order.Status)
            {
                case TOrderStatus.Filled: state = OrderState.Filled; break;
                case TOrderStatus.PartiallyFilled: state = OrderState.PartFilled; break;
                case TOrderStatus.Canceled: case TOrderStatus.Expired: state = OrderState.Cancelled; break;
                case TOrderStatus.Rejected: case TOrderStatus.Error: state = OrderState.Rejected; break;
                case TOrderStatus.Pending: state = OrderState.PendingSubmit; break;
                default: state = OrderState.Working; break;
            }
            return new RecoveredOrder
            {
                OrderNumber = order.OrderNumber,
                Account = order.GetAccount(),
                RawSymbol = order.Symbol,
                RawInstrumentType = order.Class == "option" ? InstrumentType.Option : InstrumentType.Stock,
                Type = order.Type == "limit" ? OrderType.Limit : order.Type == "stop" ? OrderType.Stop : order.Type == "stop_limit" ? OrderType.StopLimit : OrderType.Market,
                OrderDirection = order.Side.StartsWith("sell") ? OrderDirection.Sell : OrderDirection.Buy,
                Tif = order.Duration == TOrderDuration.Gtc ? TimeInForce.Gtc : TimeInForce.Day,
                Quantity = (int)order.Quantity,
                FilledQuantity = (int)order.ExecQuantity,
                Price = order.Price,
                StopPrice = order.StopPrice,
                AvgFillPrice = order.AvgFillPrice,
                State = state,
                CreationTime = order.CreateDate,
                LastChange = order.TransactionDate,
                DatafeedMessage = string.IsNullOrEmpty(order.ReasonDescription) ? null : order.ReasonDescription,
            };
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
