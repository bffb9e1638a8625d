using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Helper.TradingManager.Accounts;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Orders.ComboStrategy;
using IComboStrategy = ValbeZa.Plugins.Orders.ComboStrategy.IComboStrategy;

namespace ValbeZa.TradingManager
{
    /// <summary>
    /// The trading manager the core exposes as ICore.TradingManager: it places, changes and cancels orders through
    /// the datafeed of their account, turns the datafeed's fills into executions, and keeps the orders, the
    /// executions, the open and closed trades and the positions per account and instrument.
    /// </summary>
    public partial class TradingManager : PluginBaseImpl, ITradingManager
    {
        private readonly object _sync = new object();
        private readonly Accounts _accounts = new Accounts();
        private readonly Dictionary<IAccount, IDatafeedOrders> _accountDatafeeds = new Dictionary<IAccount, IDatafeedOrders>();
        private readonly List<IDatafeedOrders> _datafeeds = new List<IDatafeedOrders>();
        private readonly List<Order> _orders = new List<Order>();
        private readonly List<Execution> _executions = new List<Execution>();
        private readonly Dictionary<int, int> _executionTrades = new Dictionary<int, int>();
        private readonly OpenTrades<Trade> _openTrades = new OpenTrades<Trade>();
        private readonly List<Trade> _closedTrades = new List<Trade>();
        private readonly List<TradeState> _tradeStates = new List<TradeState>();
        private readonly OpenTrades<Position> _positions = new OpenTrades<Position>();
        private readonly Dictionary<int, byte[]> _tradeComments = new Dictionary<int, byte[]>();
        private PositionCalculator4Trades _tradesCalculator;
        private PositionCalculator4Positions _positionsCalculator;
        private IAccount _defaultAccount;
        private int _lastOrderId;
        private int _lastExecutionId;
        private int _lastTradeId;

        public override Guid Id
        {
            get { return new Guid("5C1B3E5A-7A55-4E0B-9F4B-0F6D8C2B7A11"); }
        }

        public override string Name
        {
            get { return "Trading Manager"; }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            _tradesCalculator = new PositionCalculator4Trades(this);
            _positionsCalculator = new PositionCalculator4Positions(this);
        }

        public override void Loaded()
        {
            base.Loaded();
            // The trading hot keys are the keyboard manager's category of this name.
            if (Core?.KeyboardManager != null)
                TradingKeyboardCategory = Core.KeyboardManager.RegisterKeyboardCategory(KeyboardCategoryName);
            var realtimeManager = Core?.RealtimeManager;
            if (realtimeManager == null)
                return;
            realtimeManager.DatafeedConnected += (s, e) => { if (e.Datafeed is IDatafeedOrders) AddDatafeed((IDatafeedOrders)e.Datafeed); };
            realtimeManager.DatafeedDisconnected += (s, e) => { if (e.Datafeed is IDatafeedOrders) RemoveDatafeed((IDatafeedOrders)e.Datafeed); };
            foreach (var datafeed in realtimeManager.ConnectedConnections.OfType<IDatafeedOrders>())
                AddDatafeed(datafeed);
        }

        #region Datafeeds and accounts

        /// <summary>
        /// A connected broker: its accounts trade through it from now on.
        /// </summary>
        public void AddDatafeed(IDatafeedOrders datafeed)
        {
            var accounts = new List<IAccount>();
            lock (_sync)
            {
                if (_datafeeds.Contains(datafeed))
                    return;
                _datafeeds.Add(datafeed);
                var connection = datafeed.AccountConnection;
                var datafeedAccounts = datafeed.GetAccounts();
                if (datafeedAccounts != null)
                    accounts.AddRange(datafeedAccounts.Select(a => (IAccount)new Account(connection, a, Core)));
                if (connection != null && connection.Accounts.Count > 0 && accounts.Count == 0)
                    accounts.AddRange(connection.Accounts);
                if (accounts.Count == 0)
                    accounts.Add(new Account(connection?.ConnectionName ?? datafeed.Name, connection, connection?.DatafeedInstrumentsFilter, Core));
                foreach (var account in accounts)
                {
                    if (account.Id == 0 && account is Account)
                        ((Account)account).Id = _accounts.Count == 0 ? 1 : _accounts.Keys.Max() + 1;
                    _accounts[account.Id] = account;
                    _accountDatafeeds[account] = datafeed;
                }
                if (_defaultAccount == null)
                    _defaultAccount = accounts.FirstOrDefault();
            }
            datafeed.OrderChanged += OnDatafeedOrderChanged;
            datafeed.NewOrder += OnDatafeedNewOrder;
            datafeed.AccountChanged += OnDatafeedAccountChanged;
            TradingDatafeedChanging?.Invoke(this, new TradingDatafeedChangedEventArgs(datafeed, accounts, true));
            TradingDatafeedChanged?.Invoke(this, new TradingDatafeedChangedEventArgs(datafeed, accounts, true));
            foreach (var account in accounts)
                AccountChanged?.Invoke(this, new AccountChangedEventArgs(account));
        }

        /// <summary>
        /// A disconnected broker: its accounts can't trade any more; their orders, trades and positions stay.
        /// </summary>
        public void RemoveDatafeed(IDatafeedOrders datafeed)
        {
            List<IAccount> accounts;
            lock (_sync)
            {
                if (!_datafeeds.Remove(datafeed))
                    return;
                accounts = _accountDatafeeds.Where(p => p.Value == datafeed).Select(p => p.Key).ToList();
                foreach (var account in accounts)
                    _accountDatafeeds.Remove(account);
            }
            // The default account of a disconnected broker gives way to an account of a broker still connected.
            if (accounts.Contains(_defaultAccount) && _accountDatafeeds.Count > 0)
                SetDefaultAccount(_accountDatafeeds.Keys.First());
            datafeed.OrderChanged -= OnDatafeedOrderChanged;
            datafeed.NewOrder -= OnDatafeedNewOrder;
            datafeed.AccountChanged -= OnDatafeedAccountChanged;
            TradingDatafeedChanged?.Invoke(this, new TradingDatafeedChangedEventArgs(datafeed, accounts, false));
        }

        private IDatafeedOrders GetDatafeed(IAccount account)
        {
            IDatafeedOrders datafeed;
            lock (_sync)
            {
                if (account != null && _accountDatafeeds.TryGetValue(account, out datafeed))
                    return datafeed;
                datafeed = account?.Datafeed as IDatafeedOrders;
                return datafeed != null && _datafeeds.Contains(datafeed) ? datafeed : null;
            }
        }

        private void OnDatafeedAccountChanged(object sender, DatafeedAccountChangedEventArgs e)
        {
            foreach (var account in _accountDatafeeds.Where(p => p.Value == sender).Select(p => p.Key).ToList())
                AccountChanged?.Invoke(this, new AccountChangedEventArgs(account));
        }

        public IAccounts Accounts
        {
            get { return _accounts; }
        }

        public IAccount GetAccount(string name)
        {
            return _accounts.GetAccountByName(name);
        }

        public IAccount GetAccount(IInstrument instrument)
        {
            if (_defaultAccount != null && (_defaultAccount.InstrumentsFilter4Trade == null || instrument == null || _defaultAccount.InstrumentsFilter4Trade.IsMatch(instrument)))
                return _defaultAccount;
            return _accounts.GetAccountByInstrument(instrument);
        }

        public void SetDefaultAccount(IAccount account)
        {
            DefaultAccountChanging?.Invoke(this, new AccountChangingEventArgs(_defaultAccount, account));
            _defaultAccount = account;
            DefaultAccountChanged?.Invoke(this, new AccountChangedEventArgs(account));
        }

        public bool IsAccountFlat(IAccount account)
        {
            return !(_positions.GetTrades(account) ?? Enumerable.Empty<Position>()).Any(p => p.Quantity != 0);
        }

        public IEnumerable<IDatafeedOrders> CurrentDatafeeds
        {
            get { lock (_sync) return _datafeeds.ToList(); }
        }

        public bool CanTrade(IInstrument instrument)
        {
            return GetDatafeed(GetAccount(instrument)) != null;
        }

        public IEnumerable<ITradingOrder> GetOpenOrders(IDatafeedOrders datafeed)
        {
            return ActiveOpenedOrders.Where(o => GetDatafeed(o.Account) == datafeed).ToList();
        }

        #endregion

        #region Orders

        public ITradingOrder RegisterOrder(Order4Place order, bool manualSubmit)
        {
            var tradingOrder = CreateOrder(order);
            NewOrder?.Invoke(this, new OrderEventArgs(tradingOrder));
            RegisteredOrderChanged?.Invoke(this, new OrderEventArgs(tradingOrder));
            return tradingOrder;
        }

        public ITradingOrder SubmitOrder(Order4Place order, bool manualSubmit)
        {
            var registered = order.Id != 0 ? GetOrder(order.Id) as Order : null;
            var tradingOrder = registered != null && registered.State == OrderState.PendingSubmit ? registered : CreateOrder(order);
            if (registered == null)
                NewOrder?.Invoke(this, new OrderEventArgs(tradingOrder));

            var datafeed = GetDatafeed(tradingOrder.Account);
            if (datafeed == null)
            {
                tradingOrder.State = OrderState.Rejected;
                tradingOrder.DatafeedMessage = "The account has no connected broker";
                AddOrdersLogRecord(tradingOrder, OrdersLogAction.Submit, manualSubmit);
                OrderStateChanged?.Invoke(this, new OrderEventArgs(tradingOrder));
                return tradingOrder;
            }

            AddOrdersLogRecord(tradingOrder, OrdersLogAction.Submit, manualSubmit);
            datafeed.SubmitOrder(tradingOrder);
            OrderSubmitedToBroker?.Invoke(this, new OrderEventArgs(tradingOrder));
            return tradingOrder;
        }

        private Order CreateOrder(Order4Place order4Place)
        {
            var order = new Order(order4Place)
            {
                TimeFrame = order4Place.TimeFrame,
                EntryOrder = order4Place.EntryOrder,
                Gtd = order4Place.Gtd,
                Tag = order4Place.Tag,
                State = OrderState.PendingSubmit,
                CreationTime = DateTime.Now,
                LastChange = DateTime.Now,
            };
            if (order.Account == null)
                order.Account = GetAccount(order.Instrument);
            if (order.Type == OrderType.Market)
                order.Price = 0;
            lock (_sync)
            {
                order.Id = ++_lastOrderId;
                order.XmlId = order.Id;
                order.OrderNumber = order.Id.ToString();
                _orders.Add(order);
            }
            order4Place.Id = order.Id;
            return order;
        }

        public ITradingOrder ReplaceOrder(Order4Place order, bool manualReplace)
        {
            var tradingOrder = GetOrder(order.Id) as Order;
            if (tradingOrder == null || !tradingOrder.IsOrderReplaceable && !OrderHelper.IsOrderStateOpened(tradingOrder.State))
                return tradingOrder;
            tradingOrder.Price = SignalsHelper.ConvertDoubleToTick(order.Price, tradingOrder.Instrument);
            tradingOrder.StopPrice = SignalsHelper.ConvertDoubleToTick(order.StopPrice, tradingOrder.Instrument);
            tradingOrder.Quantity = order.Quantity;
            tradingOrder.Tif = order.Tif;
            tradingOrder.Gtd = order.Gtd;
            tradingOrder.LastChange = DateTime.Now;
            AddOrdersLogRecord(tradingOrder, OrdersLogAction.Replace, manualReplace);
            var datafeed = GetDatafeed(tradingOrder.Account);
            if (datafeed != null && tradingOrder.State != OrderState.PendingSubmit)
            {
                tradingOrder.State = OrderState.PendingReplace;
                datafeed.ReplaceOrder(tradingOrder);
            }
            OrderStateChanged?.Invoke(this, new OrderEventArgs(tradingOrder));
            return tradingOrder;
        }

        public void CancelOrder(ITradingOrder order, bool cancelManualy)
        {
            CancelOrder(order, cancelManualy, false);
        }

        public void CancelOrder(ITradingOrder order, bool cancelManualy, bool force)
        {
            var tradingOrder = order as Order ?? GetOrder(order.Id) as Order;
            if (tradingOrder == null || tradingOrder.IsOrderClosed)
                return;
            AddOrdersLogRecord(tradingOrder, OrdersLogAction.Cancel, cancelManualy);
            var datafeed = GetDatafeed(tradingOrder.Account);
            if (datafeed != null && tradingOrder.State != OrderState.PendingSubmit)
            {
                tradingOrder.State = OrderState.PendingCancel;
                OrderStateChanged?.Invoke(this, new OrderEventArgs(tradingOrder));
                datafeed.CancelOrder(tradingOrder);
            }
            if (force || datafeed == null || tradingOrder.State == OrderState.PendingSubmit)
                SetOrderState(tradingOrder, OrderState.Cancelled);
        }

        public void CancelAllOrders(IAccount account, bool cancelManualy)
        {
            foreach (var order in ActiveRegisteredOrders.Where(o => Equals(o.Account, account)).ToList())
                CancelOrder(order, cancelManualy);
        }

        public void CancelAllOrders(bool cancelManualy)
        {
            foreach (var order in ActiveRegisteredOrders.ToList())
                CancelOrder(order, cancelManualy);
        }

        public void CancelAllOrders(IAccount account, IInstrument instrument)
        {
            foreach (var order in GetRegisteredOrders(account, instrument).ToList())
                CancelOrder(order, true);
        }

        private void SetOrderState(Order order, OrderState state)
        {
            order.State = state;
            order.LastChange = DateTime.Now;
            OrderStateChanged?.Invoke(this, new OrderEventArgs(order));
        }

        private List<Order> OrdersSnapshot()
        {
            lock (_sync)
                return _orders.OrderBy(o => o.LastChange).ToList();
        }

        public IEnumerable<ITradingOrder> RegisteredOrders
        {
            get { return OrdersSnapshot(); }
        }

        public IEnumerable<ITradingOrder> ActiveRegisteredOrders
        {
            get { return OrdersSnapshot().Where(o => !o.IsOrderClosed && o.State != OrderState.Rejected); }
        }

        public IEnumerable<ITradingOrder> GetRegisteredOrders(IAccount account, IInstrument instrument)
        {
            return ActiveRegisteredOrders.Where(o => (account == null || Equals(o.Account, account)) && (instrument == null || Equals(o.Instrument, instrument)));
        }

        public IEnumerable<ITradingOrder> ActiveOpenedOrders
        {
            get { return OrdersSnapshot().Where(o => o.IsOrderOpened || o.State == OrderState.Accepted || OrderHelper.IsOrderStatePending(o.State) && o.State != OrderState.PendingSubmit); }
        }

        public IEnumerable<ITradingOrder> OpenedOrders
        {
            get { return ActiveOpenedOrders; }
        }

        public IEnumerable<ITradingOrder> GetOpenedOrders(IAccount account, IInstrument instrument)
        {
            return ActiveOpenedOrders.Where(o => (account == null || Equals(o.Account, account)) && (instrument == null || Equals(o.Instrument, instrument)));
        }

        public IEnumerable<ITradingOrder> SubmittedOrders
        {
            get { return OrdersSnapshot().Where(o => o.State != OrderState.PendingSubmit); }
        }

        public IEnumerable<ITradingOrder> ActiveSubmittedOrders
        {
            get { return SubmittedOrders.Where(o => !o.IsOrderClosed && o.State != OrderState.Rejected); }
        }

        public IEnumerable<ITradingOrder> GetOrders(IAccount account, DateRangeFilterType filterType, DateTime startDt, DateTime endDt)
        {
            return OrdersSnapshot().Where(o => (account == null || Equals(o.Account, account)) &&
                (filterType == DateRangeFilterType.CreationTime ? o.CreationTime : o.LastChange) >= startDt &&
                (filterType == DateRangeFilterType.CreationTime ? o.CreationTime : o.LastChange) <= endDt);
        }

        public IEnumerable<ITradingOrder> GetOrders(IAccount account, IEnumerable<string> orderNumbers)
        {
            var numbers = new HashSet<string>(orderNumbers);
            return OrdersSnapshot().Where(o => Equals(o.Account, account) && numbers.Contains(o.OrderNumber));
        }

        public string GetOrderNumber(int orderId)
        {
            return GetOrder(orderId)?.OrderNumber;
        }

        public string GetOrderNumberByServerOrderId(IAccount account, string serverOrderId)
        {
            return OrdersSnapshot().FirstOrDefault(o => Equals(o.Account, account) && o.DatafeedData == serverOrderId)?.OrderNumber;
        }

        public IInstrument GetOrderInstrument(IAccount account, string orderNumber)
        {
            return OrdersSnapshot().FirstOrDefault(o => Equals(o.Account, account) && o.OrderNumber == orderNumber)?.Instrument;
        }

        public ITradingOrder GetOrder(int orderId)
        {
            lock (_sync)
                return _orders.FirstOrDefault(o => o.Id == orderId);
        }

        public ITradingOrder GetOrder(IDatafeed datafeed, string orderNumber)
        {
            lock (_sync)
                return _orders.FirstOrDefault(o => o.OrderNumber == orderNumber && (datafeed == null || GetDatafeed(o.Account) == datafeed));
        }

        public bool IsKnownOrder(IAccount account, string orderNumber)
        {
            return OrdersSnapshot().Any(o => Equals(o.Account, account) && o.OrderNumber == orderNumber);
        }

        public void AddOrder(ITradingOrder order)
        {
            var tradingOrder = order as Order;
            if (tradingOrder == null)
                return;
            lock (_sync)
            {
                if (tradingOrder.Id == 0)
                    tradingOrder.Id = ++_lastOrderId;
                _orders.Add(tradingOrder);
            }
            NewOrder?.Invoke(this, new OrderEventArgs(order));
        }

        public void EditOrder(ITradingOrder order)
        {
            OrderStateChanged?.Invoke(this, new OrderEventArgs(order));
        }

        public void RenameOrder(ITradingOrder order, string name)
        {
            var tradingOrder = order as Order;
            if (tradingOrder == null)
                return;
            tradingOrder.Name = name;
            OrderStateChanged?.Invoke(this, new OrderEventArgs(order));
        }

        public void DeleteOrder(ITradingOrder order)
        {
            lock (_sync)
                _orders.RemoveAll(o => o.Id == order.Id);
            OrderRemoved?.Invoke(this, new OrderEventArgs(order));
        }

        public void AssignTimeFrame(IEnumerable<ITradingOrder> orders, ITimeFrame timeFrame)
        {
            foreach (var order in orders.OfType<Order>())
            {
                order.TimeFrame = timeFrame as TimeFrame;
                OrderStateChanged?.Invoke(this, new OrderEventArgs(order));
            }
        }

        public void EditOrderParams(ITradingOrder order, OrderChangeParams aParams)
        {
            var tradingOrder = order as Order;
            if (tradingOrder == null)
                return;
            tradingOrder.Name = aParams.Name;
            tradingOrder.FromEntrySignal = aParams.FromEntrySignal;
            OrderStateChanged?.Invoke(this, new OrderEventArgs(order));
        }

        public void SetOrderHitTrigger(ITradingOrder order, TriggerOnPriceType hitTrigger)
        {
            var tradingOrder = order as Order;
            if (tradingOrder != null)
                tradingOrder.HitTrigger = hitTrigger;
        }

        public void SetOrderStrategies(ITradingOrder order, string[] strategies)
        {
            var tradingOrder = order as Order;
            if (tradingOrder == null)
                return;
            tradingOrder.Strategies = strategies;
            OrderStrategiesChanged?.Invoke(this, new OrderEventArgs(order));
        }

        public void SetOrderIsManuallyConfirmable(ITradingOrder tradingOrder, bool isManuallyConfirmable)
        {
            tradingOrder.IsManuallyConfirmable = isManuallyConfirmable;
            OrderIsManuallyConfirmableChanged?.Invoke(this, new OrderEventArgs(tradingOrder));
        }

        public void SetOrderIsStopLoss(ITradingOrder tradingOrder, bool isStopLoss)
        {
            var order = tradingOrder as Order;
            if (order != null)
                order.IsStopLoss = isStopLoss;
        }

        public void AddCommission(ITradingOrder tradingOrder, double commission)
        {
            var order = tradingOrder as Order;
            if (order != null)
                order.Commission += commission;
        }

        public void RequestManuallyConfirmableStatus(ITradingOrder order)
        {
            OrderManuallyConfirmableStatusRequested?.Invoke(this, new OrderEventArgs(order));
        }

        public bool RequoteOrder(ITradingOrder tradingOrder)
        {
            var order = tradingOrder as Order;
            if (order == null || order.Type != OrderType.Market || !order.IsRejected())
                return false;
            SubmitOrder(new Order4Place(order), true);
            return true;
        }

        public bool CheckOrdersOnClose { get; set; }

        public string OrderReasonManually
        {
            get { return "Manual"; }
        }

        public string OrderReasonClose
        {
            get { return "Close"; }
        }

        public string GetTradeReason(string orderName)
        {
            return string.IsNullOrEmpty(orderName) ? OrderReasonManually : orderName;
        }

        /// <summary>
        /// The price a market order in the direction would fill at: the ask for a buy, the bid for a sell, the last
        /// price when the side is missing.
        /// </summary>
        public double GetMarketOrderPrice(IInstrument instrument, OrderDirection direction, double defPrice = 0d, IDatafeed datafeed = null)
        {
            var quote = Core?.RealtimeManager?.GetLastQuote(instrument);
            if (quote == null)
                return defPrice;
            var price = OrderHelper.GetOrderFillPrice(direction, OrderType.Market, quote.AskPrice, quote.BidPrice);
            return price > 0 ? price : quote.LastPrice > 0 ? quote.LastPrice : defPrice;
        }

        public void RequestMarginImpact(IComboStrategy4Place strategy, DatafeedMarginImpactCallback callback, bool silent = false)
        {
        }

        #endregion

        #region Datafeed order updates

        private void OnDatafeedNewOrder(object sender, DatafeedOrderEventArgs e)
        {
            var state = e.OrderState;
            if (state == null || GetOrder(sender as IDatafeed, state.OrderNumber) != null)
                return;
            // The datafeed's news of an order of ours it has not numbered yet (its state carries our id): the
            // order takes the datafeed's number, so the datafeed's later changes reach it.
            var submitted = state.Id != 0 ? GetOrder(state.Id) as Order : null;
            if (submitted != null && submitted.State == OrderState.PendingSubmit && GetDatafeed(submitted.Account) == sender)
            {
                submitted.OrderNumber = state.OrderNumber;
                return;
            }
            var order = new Order(state);
            if (order.Account == null)
                order.Account = _accountDatafeeds.Where(p => p.Value == sender).Select(p => p.Key).FirstOrDefault();
            lock (_sync)
            {
                order.Id = ++_lastOrderId;
                _orders.Add(order);
            }
            AddOrdersLogRecord(order, OrdersLogAction.Changed, OrdersLogInitiator.Broker);
            NewOrder?.Invoke(this, new OrderEventArgs(order));
        }

        /// <summary>
        /// A datafeed's news of an order: its state, price and fills. A fill becomes an execution that changes the
        /// position and the trade of the order's account and instrument.
        /// </summary>
        private void OnDatafeedOrderChanged(object sender, OrderChangedEventArgs e)
        {
            var order = GetOrder(sender as IDatafeed, e.OrderNumber) as Order;
            if (order == null)
                return;
            if (!string.IsNullOrEmpty(e.NewOrderNumber))
                order.OrderNumber = e.NewOrderNumber;

            var filled = e.IsAccumulatedFilledQuantity ? e.FilledQuantity - order.FilledQuantity : e.FilledQuantity;
            filled = Math.Min(filled, order.Quantity - order.FilledQuantity);
            if (e.OrderState != OrderState.Filled && e.OrderState != OrderState.PartFilled)
                filled = 0;

            order.State = e.OrderState;
            order.LastChange = e.LastChange == default(DateTime) ? DateTime.Now : e.LastChange;
            if (e.Price > 0 && order.Type != OrderType.Market)
                order.Price = e.Price;
            if (e.StopPrice > 0)
                order.StopPrice = e.StopPrice;
            if (e.Quantity > 0)
                order.Quantity = e.Quantity;
            if (!string.IsNullOrEmpty(e.DatafeedMessage))
                order.DatafeedMessage = e.DatafeedMessage;
            if (!string.IsNullOrEmpty(e.DatafeedData))
                order.DatafeedData = e.DatafeedData;
            if (e.IsOutOfRth.HasValue)
                order.IsOutOfRTH = e.IsOutOfRth.Value;

            if (filled > 0)
            {
                order.AvgFillPrice = (order.AvgFillPrice * order.FilledQuantity + e.FilledPrice * filled) / (order.FilledQuantity + filled);
                order.FilledQuantity += filled;
                order.Commission += e.Commission;
                AddOrdersLogRecord(order, OrdersLogAction.Changed, OrdersLogInitiator.Broker);
                Execution execution;
                lock (_sync)
                {
                    execution = new Execution
                    {
                        Id = ++_lastExecutionId,
                        Order = order,
                        XmlOrderId = order.Id,
                        Price = e.FilledPrice,
                        Quantity = filled,
                        Commission = e.Commission,
                        LastChange = order.LastChange,
                        DatafeedMessage = e.DatafeedMessage,
                    };
                    _executions.Add(execution);
                }
                OrderStateChanged?.Invoke(this, new OrderEventArgs(order));
                // The execution changes the position and trade first, so its listeners see the position it leaves.
                AddExecution(execution, null);
                NewExecution?.Invoke(this, new ExecutionEventArgs(execution));
            }
            else
            {
                AddOrdersLogRecord(order, OrdersLogAction.Changed, OrdersLogInitiator.Broker);
                OrderStateChanged?.Invoke(this, new OrderEventArgs(order));
            }
        }

        /// <summary>
        /// The execution changes the position of its account and instrument, and the open trade: it opens one,
        /// scales it, closes it, or closes it and opens the reversed one with what is left.
        /// </summary>
        public void AddExecution(ITradingExecution execution, ITradingTrade trade)
        {
            var order = execution.Order;
            var signedQuantity = order.IsLong ? execution.Quantity : -execution.Quantity;
            var factor = CurrencyFactor(order.Instrument);
            double closedPL;

            Position position;
            lock (_sync)
                position = _positions.GetTrade(order.Account, order.Instrument);
            var newPosition = _positionsCalculator.AddExecution2Position(position, order.OrderDirection, execution.Price, signedQuantity, execution.Commission, execution.LastChange, factor, out closedPL);
            newPosition.Account = order.Account;
            newPosition.Instrument = order.Instrument;
            newPosition.IsValid = true;
            if (position == null)
            {
                newPosition.Id = execution.Id;
                newPosition.TimeFrame = order.TimeFrame;
                newPosition.EntryReason = GetTradeReason(order.Name);
                lock (_sync)
                    _positions.Add(newPosition);
                Core?.RealtimeManager?.SubscribeLevel1(order.Instrument, OnQuote);
                NewPosition?.Invoke(this, new PositionEventArgs(newPosition, true));
            }
            else
            {
                Position.Copy(newPosition, position);
                newPosition = position;
            }
            if (newPosition.Quantity == 0)
            {
                lock (_sync)
                    _positions.Remove(newPosition);
                PositionClosed?.Invoke(this, new PositionEventArgs(newPosition, true));
            }
            else
                PositionChanged?.Invoke(this, new PositionEventArgs(newPosition, true));
            PositionExecution?.Invoke(this, new PositionExecutionEventArgs(execution, newPosition));

            ApplyExecution2Trade(execution, signedQuantity, factor);
        }

        private void ApplyExecution2Trade(ITradingExecution execution, int signedQuantity, double factor)
        {
            var order = execution.Order;
            Trade trade;
            lock (_sync)
                trade = _openTrades.GetTrade(order.Account, order.Instrument);

            if (trade == null)
            {
                OpenTrade(execution, signedQuantity, factor);
                return;
            }

            double closedPL;
            var side = trade.OriginType;
            var before = trade.Quantity;
            var state = _tradesCalculator.AddExecution2Position(trade, order.OrderDirection, execution.Price, signedQuantity, execution.Commission, execution.LastChange, factor, out closedPL);
            var closedQuantity = Math.Sign(before) != Math.Sign(signedQuantity) ? Math.Min(Math.Abs(before), Math.Abs(signedQuantity)) : 0;
            var reversed = closedQuantity > 0 && Math.Abs(signedQuantity) > Math.Abs(before);

            if (closedQuantity == 0)
            {
                Position.Copy(state, trade);
                trade.CumulatedQuantity += Math.Abs(signedQuantity);
                trade.Commission += execution.Commission;
            }
            else
            {
                trade.AvgExitPrice = (trade.AvgExitPrice * trade.Volume + execution.Price * closedQuantity) / (trade.Volume + closedQuantity);
                trade.Volume += closedQuantity;
                trade.ExitPrice = execution.Price;
                trade.ExitTransaction = execution;
                trade.ExitReason = GetTradeReason(order.Name);
                trade.ClosedProfitLoss += closedPL;
                trade.Commission += execution.Commission;
                trade.LastChangeDateTime = execution.LastChange;
                trade.Quantity = reversed ? 0 : state.Quantity;
            }
            lock (_sync)
                _executionTrades[execution.Id] = trade.Id;
            TradeExecution?.Invoke(this, new TradeExecutionEventArgs(execution, trade));

            if (trade.Quantity != 0)
            {
                TradeChanged?.Invoke(this, new TradeEventArgs(trade, true, TradeUpdateReason.Execution));
                return;
            }

            // Closed: it is flat now, shows its side and the quantity it was entered with, and its exit state holds
            // the closed profit.
            trade.OriginType = side;
            trade.Type = PositionType.Flat;
            trade.Quantity = (int)trade.CumulatedQuantity;
            trade.Expiration = execution.LastChange;
            var exitState = new TradeState(this, trade) { Id = trade.Id, Url = trade.Url, TradeCommentPreview = trade.CommentPreview, Statistics = trade.TradeStateStatistics?.Clone() };
            trade.PrevState = exitState;
            lock (_sync)
            {
                _openTrades.Remove(trade);
                _closedTrades.Add(trade);
            }
            TradeClosed?.Invoke(this, new TradeEventArgs(trade, true, TradeUpdateReason.Execution));
            TradeProfitLostChanged?.Invoke(this, new TradeEventArgs(trade, true, TradeUpdateReason.Execution));
            AddTradeState(exitState, trade);

            if (reversed)
                OpenTrade(execution, signedQuantity + before, factor);
        }

        private void OpenTrade(ITradingExecution execution, int signedQuantity, double factor)
        {
            var order = execution.Order;
            double closedPL;
            var trade = _tradesCalculator.AddExecution2Position(null, order.OrderDirection, execution.Price, signedQuantity, execution.Commission, execution.LastChange, factor, out closedPL);
            lock (_sync)
                trade.Id = ++_lastTradeId;
            trade.Account = order.Account;
            trade.Instrument = order.Instrument;
            trade.TimeFrame = order.TimeFrame;
            trade.EntryOrder = order;
            trade.EntryOrderId = order.Id.ToString();
            trade.EntryReason = GetTradeReason(order.Name);
            trade.CumulatedQuantity = Math.Abs(signedQuantity);
            trade.Commission = execution.Commission;
            trade.CustomData = order.CustomData;
            trade.ExitCurrency = order.Account != null ? order.Account.Currency : Currencies.USD;
            trade.ExitAccountSize = order.Account != null ? order.Account.CashValue : 0;
            trade.IsValid = true;
            // The highest and lowest price since the entry, for the trade's best and worst open profit.
            trade.TradeStateStatistics = new TradeStateStatistics { HighestHigh = execution.Price, LowestLow = execution.Price };
            lock (_sync)
            {
                _openTrades.Add(trade);
                _executionTrades[execution.Id] = trade.Id;
            }
            NewTrade?.Invoke(this, new TradeEventArgs(trade, true, TradeUpdateReason.Execution));
            TradeExecution?.Invoke(this, new TradeExecutionEventArgs(execution, trade));
        }

        /// <summary>
        /// The open profit of the positions and trades in the quoted instrument, at its last price.
        /// </summary>
        private void OnQuote(Level1Quote quote)
        {
            if (quote == null || quote.LastPrice <= 0)
                return;
            List<Position> positions;
            List<Trade> trades;
            lock (_sync)
            {
                positions = (_positions.GetTrades(quote.Instrument) ?? Enumerable.Empty<Position>()).ToList();
                trades = (_openTrades.GetTrades(quote.Instrument) ?? Enumerable.Empty<Trade>()).ToList();
            }
            var factor = CurrencyFactor(quote.Instrument as Instrument);
            foreach (var position in positions)
            {
                _positionsCalculator.UpdateProfitLoss(position, quote, factor, DateTime.Now);
                PositionChanged?.Invoke(this, new PositionEventArgs(position, true));
            }
            foreach (var trade in trades)
            {
                _tradesCalculator.UpdateProfitLoss(trade, quote, factor, DateTime.Now);
                trade.TradeStateStatistics?.Update(quote);
                TradeProfitLostChanged?.Invoke(this, new TradeEventArgs(trade, true, TradeUpdateReason.PositionUpdate));
            }
        }

        /// <summary>
        /// Value of one point of the instrument in the account's money; 1 where the instrument gives none.
        /// </summary>
        private static double CurrencyFactor(Instrument instrument)
        {
            return instrument != null && instrument.PointValue > 0 ? instrument.PointValue : 1;
        }

        public void EditExecution(ITradingExecution execution)
        {
            ExecutionChanged?.Invoke(this, new ExecutionEventArgs(execution));
        }

        public void DeleteExecution(ExecutionHistory execution)
        {
            Execution removed;
            lock (_sync)
            {
                removed = _executions.FirstOrDefault(e => e.Id == execution.Id);
                if (removed != null)
                    _executions.Remove(removed);
            }
            if (removed != null)
                ExecutionRemoved?.Invoke(this, new ExecutionEventArgs(removed));
        }

        private IEnumerable<Execution> ExecutionsSnapshot()
        {
            lock (_sync)
                return _executions.ToList();
        }

        public IEnumerable<ExecutionHistory> GetExecutions(IAccount account, DateTime startDt, DateTime endDt)
        {
            return ExecutionsSnapshot().Where(e => (account == null || Equals(e.Order.Account, account)) && e.LastChange >= startDt && e.LastChange <= endDt)
                .Select(e => new ExecutionHistory(e)).ToList();
        }

        public IEnumerable<ExecutionHistory> GetExecutions(IAccount account, Instrument instrument, DateTime startDt, DateTime endDt)
        {
            return GetExecutions(account, startDt, endDt).Where(e => instrument == null || Equals(e.Instrument, instrument)).ToList();
        }

        public IEnumerable<ExecutionHistory> GetExecutions(int orderId)
        {
            return ExecutionsSnapshot().Where(e => e.Order.Id == orderId).Select(e => new ExecutionHistory(e)).ToList();
        }

        public int GetTradeIdByExecutionId(int executionId)
        {
            int tradeId;
            lock (_sync)
                return _executionTrades.TryGetValue(executionId, out tradeId) ? tradeId : 0;
        }

        public ICollection<ExecutionHistory> GetTradeExecutions(int tradeId)
        {
            List<int> executionIds;
            lock (_sync)
                executionIds = _executionTrades.Where(p => p.Value == tradeId).Select(p => p.Key).ToList();
            return ExecutionsSnapshot().Where(e => executionIds.Contains(e.Id)).Select(e => new ExecutionHistory(e)).ToList();
        }

        public IDictionary<int, ICollection<ExecutionHistory>> GetTradeExecutions(IEnumerable<int> tradesId)
        {
            return tradesId.Distinct().ToDictionary(id => id, GetTradeExecutions);
        }

        #endregion

        #region Trades and positions

        public ITradingPosition GetOpenedPosition(IAccount account, IInstrument instrument)
        {
            lock (_sync)
                return _positions.GetTrade(account, instrument);
        }

        public ITradingPosition GetOpenedPosition(IInstrument instrument)
        {
            return GetOpenedPosition(GetAccount(instrument), instrument);
        }

        public IEnumerable<ITradingPosition> GetOpenedPositions()
        {
            lock (_sync)
                return _positions.AllTrades.ToList();
        }

        public IEnumerable<ITradingPosition> GetOpenedPositions4ActiveAccounts()
        {
            return GetOpenedPositions().Where(p => GetDatafeed(p.Account) != null).ToList();
        }

        public ITradingTrade GetOpenedTrade(IAccount account, IInstrument instrument)
        {
            lock (_sync)
                return _openTrades.GetTrade(account, instrument);
        }

        public ITradingTrade GetOpenedTrade(IInstrument instrument)
        {
            return GetOpenedTrade(GetAccount(instrument), instrument);
        }

        public IEnumerable<ITradingTrade> GetOpenedTrades()
        {
            lock (_sync)
                return _openTrades.AllTrades.ToList();
        }

        public IEnumerable<ITradingTrade> GetOpenedTrades4Account(IAccount account)
        {
            lock (_sync)
                return (_openTrades.GetTrades(account) ?? Enumerable.Empty<Trade>()).ToList();
        }

        public IEnumerable<ITradingTrade> GetOpenedTradesForInstrumentAndRelated(IInstrument instrument)
        {
            lock (_sync)
                return (_openTrades.GetTrades(instrument) ?? Enumerable.Empty<Trade>()).ToList();
        }

        public IEnumerable<ITradingTrade> GetOpenedTrades4ActiveAccounts()
        {
            return GetOpenedTrades().Where(t => GetDatafeed(t.Account) != null).ToList();
        }

        private List<Trade> AllTrades()
        {
            lock (_sync)
                return _closedTrades.Concat(_openTrades.AllTrades).OrderBy(t => t.CreatedDateTime).ToList();
        }

        public ITradingTrade GetTrade(int id)
        {
            return AllTrades().FirstOrDefault(t => t.Id == id);
        }

        public IEnumerable<ITradingPosition> GetClosedPositions(IAccount account, DateTime startDt, DateTime endDt)
        {
            lock (_sync)
                return _closedTrades.Where(t => (account == null || Equals(t.Account, account)) && t.LastChangeDateTime >= startDt && t.LastChangeDateTime <= endDt).ToList();
        }

        public Task<IEnumerable<ITradingTrade>> GetTradesAsync(IAccount account, DateRangeFilterType filterType, DateTime startDt, DateTime endDt, int limit = int.MaxValue)
        {
            IEnumerable<ITradingTrade> trades = AllTrades()
                .Where(t => account == null || Equals(t.Account, account))
                .Where(t =>
                {
                    var time = filterType == DateRangeFilterType.ExitTime || filterType == DateRangeFilterType.LastChange || filterType == DateRangeFilterType.Closed ? t.LastChangeDateTime : t.CreatedDateTime;
                    return time >= startDt && time <= endDt;
                })
                .Take(limit)
                .ToList();
            return Task.FromResult(trades);
        }

        public IEnumerable<ITradingOrder> GetTradeOrders(ITradingTrade trade)
        {
            var orderIds = new HashSet<int>(GetTradeExecutions(trade.Id).Select(e => e.OrderId));
            return OrdersSnapshot().Where(o => orderIds.Contains(o.Id)).ToList();
        }

        public bool IsTradeClosing(ITradingTrade trade, out ITradingOrder tradeClosingOrder)
        {
            var closingDirection = trade.Quantity > 0 ? OrderDirection.Sell : OrderDirection.Buy;
            tradeClosingOrder = ActiveRegisteredOrders.FirstOrDefault(o => Equals(o.Account, trade.Account) && Equals(o.Instrument, trade.Instrument) &&
                                                                         o.OrderDirection == closingDirection && o.Type == OrderType.Market);
            return tradeClosingOrder != null;
        }

        public bool HasTradingData(IInstrument instrument)
        {
            return OrdersSnapshot().Any(o => Equals(o.Instrument, instrument));
        }

        public int DefaultDecimals
        {
            get { return 2; }
        }

        /// <summary>
        /// Closes the account's position in the instrument with a market order of the opposite side and its
        /// quantity.
        /// </summary>
        public void Flat(IAccount account, IInstrument instrument)
        {
            var position = GetOpenedPosition(account, instrument);
            if (position == null || position.Quantity == 0)
                return;
            var trade = GetOpenedTrade(account, instrument);
            SubmitOrder(new Order4Place
            {
                Instrument = position.Instrument,
                Account = account,
                Quantity = Math.Abs(position.Quantity),
                OrderDirection = position.Quantity > 0 ? OrderDirection.Sell : OrderDirection.Buy,
                Type = OrderType.Market,
                Mode = OrderMode.Direct,
                Tif = TimeInForce.Day,
                Name = OrderReasonClose,
                EntryOrder = trade?.EntryOrder,
                TimeFrame = position.TimeFrame,
            }, true);
        }

        public void FlatAll()
        {
            foreach (var position in GetOpenedPositions().ToList())
                Flat(position.Account, position.Instrument);
        }

        public void CloseTrade(ITradingTrade trade, bool bManualy)
        {
            CancelAllOrders(trade.Account, trade.Instrument);
            Flat(trade.Account, trade.Instrument);
        }

        public void FlatTrade(ITradingTrade trade)
        {
            CloseTrade(trade, true);
        }

        public void FlatTrades(IAccount account)
        {
            foreach (var trade in GetOpenedTrades4Account(account).ToList())
                FlatTrade(trade);
        }

        public void FlatTrades(IAccount account, Instrument instrument)
        {
            var trade = GetOpenedTrade(account, instrument);
            if (trade != null)
                FlatTrade(trade);
        }

        public void FlatPositions(IAccount account, Instrument instrument)
        {
            Flat(account, instrument);
        }

        public void EditTradeParams(ITradingTrade trade, TradeChangeParams aParams)
        {
            var tradingTrade = trade as Trade;
            if (tradingTrade == null)
                return;
            if (aParams.TimeFrame != null)
                tradingTrade.TimeFrame = aParams.TimeFrame;
            if (aParams.EntryReason != null)
                tradingTrade.EntryReason = aParams.EntryReason;
            if (aParams.CommentPreview != null)
                tradingTrade.CommentPreview = aParams.CommentPreview;
            if (!string.IsNullOrEmpty(aParams.ExitReason))
                tradingTrade.ExitReason = aParams.ExitReason;
            TradeChanged?.Invoke(this, new TradeEventArgs(trade, true, true, TradeUpdateReason.ManualEdit));
        }

        public void EditTradeStatesUrl(ITradingTrade trade, string url)
        {
            trade.Url = url;
            TradeChanged?.Invoke(this, new TradeEventArgs(trade, true, true, TradeUpdateReason.ManualEdit));
        }

        public byte[] GetTradeComment(ITradingTrade trade)
        {
            byte[] data;
            lock (_sync)
                return _tradeComments.TryGetValue(trade.Id, out data) ? data : null;
        }

        public void SetTradeComment(ITradingTrade trade, byte[] data)
        {
            lock (_sync)
                _tradeComments[trade.Id] = data;
            var tradingTrade = trade as Trade;
            if (tradingTrade != null)
                tradingTrade.Comment = data == null ? null : System.Text.Encoding.UTF8.GetString(data);
            TradeCommentChanged?.Invoke(this, new TradeEventArgs(trade, true, true, TradeUpdateReason.ManualEdit));
        }

        public void SetTradeExpiration(ITradingTrade trade, DateTime expiration)
        {
            var tradingTrade = trade as Trade;
            if (tradingTrade != null)
                tradingTrade.Expiration = expiration;
        }

        public void EditTrade(ITradingTrade trade)
        {
            TradeChanged?.Invoke(this, new TradeEventArgs(trade, true, true, TradeUpdateReason.ManualEdit));
        }

        public void DeleteTrade(ITradingTrade trade)
        {
            var tradingTrade = trade as Trade;
            lock (_sync)
            {
                _closedTrades.Remove(tradingTrade);
                if (tradingTrade != null && _openTrades.Contains(tradingTrade))
                    _openTrades.Remove(tradingTrade);
            }
            TradeRemoved?.Invoke(this, new TradeEventArgs(trade, true));
        }

        #endregion

        #region Trade states

        // Trade states are the snapshots of the trades as they closed.

        private List<TradeState> TradeStatesSnapshot()
        {
            lock (_sync)
                return _tradeStates.ToList();
        }

        public IEnumerable<ITradingTradeState> GetTradeStates(ITradingTrade trade)
        {
            return TradeStatesSnapshot().Where(s => s.TradeId == trade.Id).ToList();
        }

        public IEnumerable<ITradingTradeState> GetTradeStates(ITrade trade)
        {
            return Enumerable.Empty<ITradingTradeState>();
        }

        public IEnumerable<ExecutionHistory> GetTradeStateExecutions(ITradingTradeState tradeState)
        {
            return GetTradeExecutions(tradeState.TradeId);
        }

        public IEnumerable<ITradingTradeState> GetOpenedTradeStates(IAccount account)
        {
            return Enumerable.Empty<ITradingTradeState>();
        }

        public IEnumerable<ITradingTradeState> GetTradeStates(IAccount account, DateRangeFilterType filterType, DateTime startDt, DateTime endDt)
        {
            return TradeStatesSnapshot().Where(s => (account == null || Equals(s.Account, account)) &&
                (filterType == DateRangeFilterType.EntryTime ? s.EntryTimestamp : s.ExitTimestamp) >= startDt &&
                (filterType == DateRangeFilterType.EntryTime ? s.EntryTimestamp : s.ExitTimestamp) <= endDt).ToList();
        }

        public IEnumerable<TradeWithStates> GetTradeStatesWithTrade(IAccount account, DateTime startDt, DateTime endDt)
        {
            return GetTradeStates(account, DateRangeFilterType.ExitTime, startDt, endDt)
                .GroupBy(state => state.TradeId)
                .Select(states => new TradeWithStates { Trade = GetTrade(states.Key), States = states.ToList() })
                .ToList();
        }

        public void ReadTradeStatesWithTrade(TradeStateQueryParams queryParams)
        {
        }

        public void AddTradeState(ITradingTradeState tradeState, ITradingTrade trade)
        {
            var state = tradeState as TradeState;
            if (state != null)
                lock (_sync)
                    _tradeStates.Add(state);
            TradeState?.Invoke(this, new TradingTradeStateEventArgs(tradeState, trade));
        }

        public void DeleteTradeState(ITradingTradeState tradeState)
        {
            lock (_sync)
                _tradeStates.RemoveAll(s => s.Id == tradeState.Id);
            TradeStateRemoved?.Invoke(this, new TradingTradeStateEventArgs(tradeState));
        }

        public void EditTradeState(ITradingTradeState tradeState, bool updateProfitLoss = true)
        {
            TradeState?.Invoke(this, new TradingTradeStateEventArgs(tradeState));
        }

        public void AsyncUpdateStatistic(IEnumerable<ITradingTradeState> tradeStates)
        {
        }

        public void AddChangeTradeSetup(TradeSetupParams tradeSetupParams)
        {
        }

        public List<ITradeSetup> GetTradeSetupsByTrade(int tradeId, int orderId)
        {
            return new List<ITradeSetup>();
        }

        public ITradeSetup GetTradeSetupByTradeAndTime(int tradeId, int orderId, DateTime time)
        {
            return null;
        }

        public List<ITradeSetup> GetTradeSetups(IAccount account, IInstrument instrument, DateTime startDt, DateTime endDt)
        {
            return new List<ITradeSetup>();
        }

        #endregion

        #region Keys, dialogs, groups, FA

        /// <summary>
        /// A hot key of the trading category runs its trading action on the instrument.
        /// </summary>
        public bool ProcessTradingKeys(Keys keys, IInstrument instrument, ITimeFrame timeFrame, int quantity = 0)
        {
            var keyboardManager = Core?.KeyboardManager;
            if (keyboardManager == null || instrument == null)
                return false;
            var action = keyboardManager.GetKeyAction(TradingKeyboardCategory, keys);
            return action >= 0 && ProcessTradingActions((TradingActions)action, instrument, timeFrame, quantity);
        }

        /// <summary>
        /// The trading actions of the keyboard and the trading pads: market buys and sells, flatten and
        /// cancelling.
        /// </summary>
        public bool ProcessTradingActions(TradingActions action, IInstrument instrument, ITimeFrame timeFrame, int quantity = 0)
        {
            var account = GetAccount(instrument);
            switch (action)
            {
                case TradingActions.BuyMarket:
                case TradingActions.SellMarket:
                    SubmitOrder(new Order4Place
                    {
                        Instrument = instrument as Instrument,
                        Account = account,
                        Quantity = quantity > 0 ? quantity : 1,
                        OrderDirection = action == TradingActions.BuyMarket ? OrderDirection.Buy : OrderDirection.Sell,
                        Type = OrderType.Market,
                        Mode = OrderMode.Direct,
                        Tif = TimeInForce.Day,
                        TimeFrame = timeFrame as TimeFrame,
                        Name = OrderReasonManually,
                    }, true);
                    return true;
                case TradingActions.CancelAllOrders:
                    CancelAllOrders(account, instrument);
                    return true;
                case TradingActions.CancelLastOrder:
                    var last = GetRegisteredOrders(account, instrument).LastOrDefault();
                    if (last != null)
                        CancelOrder(last, true);
                    return last != null;
                case TradingActions.FlattenTrade:
                    // Flattening is the Flatten feature's, as Trading > Flatten's is.
                    Core.FeatureManager.EnsureFeatureAvailable("Flatten");
                    Flat(account, instrument);
                    return true;
                default:
                    return false;
            }
        }

        public bool ProcessDialogKey(Keys keyData, int keyboardCategory)
        {
            return false;
        }

        public string KeyboardCategoryName
        {
            get { return "Trading"; }
        }

        public int TradingKeyboardCategory { get; set; }

        public void ShowEditTradeDialog(ITradingTrade trade)
        {
        }

        public void ShowEditTradeDialog(ITradingOrder order)
        {
        }

        public void CreateOCOGroup(IEnumerable<ITradingOrder> orders)
        {
            CreateGroup(orders, new OCOGroup(), (o, g) => o.OCOGroup = (IOCOGroup)g);
        }

        public void CreateOROGroup(IEnumerable<ITradingOrder> orders)
        {
            CreateGroup(orders, new OROGroup(), (o, g) => o.OROGroup = (IOROGroup)g);
        }

        public void CreateIfDoneGroup(IEnumerable<ITradingOrder> orders)
        {
            CreateGroup(orders, new IfDoneGroup(), (o, g) => o.IfDoneGroup = (IIfDoneGroup)g);
        }

        private void CreateGroup(IEnumerable<ITradingOrder> orders, OrdersGroup group, Action<Order, OrdersGroup> assign)
        {
            group.Id = ++_lastOrderId;
            foreach (var order in orders.OfType<Order>())
            {
                group.Add(order);
                assign(order, group);
            }
            OrdersGroupChanged?.Invoke(this, new OrdersGroupChangedEventArgs(group, OrdersGroupChangedEventArgs.Action.OrderAdded, null));
        }

        public void RemoveOrdersFromOCOGroup(IEnumerable<ITradingOrder> orders)
        {
            foreach (var order in orders.OfType<Order>())
                order.OCOGroup = null;
        }

        public void RemoveOrdersFromOROGroup(IEnumerable<ITradingOrder> orders)
        {
            foreach (var order in orders.OfType<Order>())
                order.OROGroup = null;
        }

        public void RemoveOrdersFromIfDoneGroup(IEnumerable<ITradingOrder> orders)
        {
            foreach (var order in orders.OfType<Order>())
                order.IfDoneGroup = null;
        }

        public void RemoveOCOGroup(IOCOGroup ocoGroup)
        {
            RemoveOrdersFromOCOGroup(ocoGroup.ToList());
        }

        public void RemoveOROGroup(IOROGroup group)
        {
            RemoveOrdersFromOROGroup(group.ToList());
        }

        public void RemoveIfDoneGroup(IIfDoneGroup ifDoneGroup)
        {
            RemoveOrdersFromIfDoneGroup(ifDoneGroup.ToList());
        }

        public void CreateOCOGroup(ITradingOrder order, IPriceAlert priceAlert) { }
        public void CreateOCOGroup(IPriceAlert priceAlert1, IPriceAlert priceAlert2) { }
        public void RemovePriceAlertFromOCOGroup(ITradingOrder order, IPriceAlert priceAlert) { }
        public void RemovePriceAlertFromOCOGroup(IPriceAlert priceAlert1, IPriceAlert priceAlert2) { }
        public void CreateIfDoneGroup(ITradingOrder order, IPriceAlert priceAlert) { }
        public void RemovePriceAlertFromIfDoneGroup(ITradingOrder order, IPriceAlert priceAlert) { }
        public void ActivateOrdersForAlert(IPriceAlert priceAlert) { }
        public void RemovePriceAlertFromGroups(IPriceAlert priceAlert) { }

        public void SubmitComboStrategy(IComboStrategy4Place strategy, bool manualSubmit)
        {
        }

        public bool IsFAAccount(IAccount account)
        {
            return GetDatafeed(account) is IDatafeedFAProvider;
        }

        public IEnumerable<string> GetFAProfiles(IAccount account)
        {
            return Enumerable.Empty<string>();
        }

        public void SetFAProfile(IAccount account, string profile)
        {
            account.FAProfile = profile;
            FAProfileChanged?.Invoke(this, new AccountChangedEventArgs(account));
        }

        #endregion

        #region Events

        public event EventHandler<AccountChangedEventArgs> AccountChanged;
        public event EventHandler<AccountChangingEventArgs> DefaultAccountChanging;
        public event EventHandler<AccountChangedEventArgs> DefaultAccountChanged;
        public event EventHandler<OrderEventArgs> RegisteredOrderChanged;
        public event EventHandler<OrderEventArgs> OrderStateChanged;
        public event EventHandler<OrderEventArgs> OrderSubmitedToBroker;
        public event EventHandler<OrderEventArgs> NewOrder;
        public event EventHandler<OrderEventArgs> OrderRemoved;
        public event EventHandler<OrderEventArgs> OrderStrategiesChanged;
        public event EventHandler<OrderEventArgs> OrderIsManuallyConfirmableChanged;
        public event EventHandler<OrderEventArgs> OrderManuallyConfirmableStatusRequested;
        public event EventHandler<ExecutionEventArgs> NewExecution;
        public event EventHandler<ExecutionEventArgs> ExecutionChanged;
        public event EventHandler<ExecutionEventArgs> ExecutionRemoved;
        public event EventHandler<TradingDatafeedChangedEventArgs> TradingDatafeedChanging;
        public event EventHandler<TradingDatafeedChangedEventArgs> TradingDatafeedChanged;
        public event EventHandler<PositionEventArgs> PositionChanged;
        public event EventHandler<PositionEventArgs> PositionClosed;
        public event EventHandler<PositionEventArgs> NewPosition;
        public event EventHandler<TradeEventArgs> TradeProfitLostChanged;
        public event EventHandler<TradeEventArgs> TradeChanged;
        public event EventHandler<TradeEventArgs> TradeClosed;
        public event EventHandler<TradeEventArgs> NewTrade;
        public event EventHandler<TradeEventArgs> TradeRemoved;
        public event EventHandler<TradeEventArgs> TradeCommentChanged;
        public event EventHandler<TradingTradeStateEventArgs> TradeState;
        public event EventHandler<TradingTradeStateEventArgs> TradeStateRemoved;
        public event EventHandler<PositionExecutionEventArgs> PositionExecution;
        public event EventHandler<TradeExecutionEventArgs> TradeExecution;
        public event EventHandler<OrdersGroupChangedEventArgs> OrdersGroupChanged;
        public event EventHandler FAAvailable;
        public event EventHandler<AccountChangedEventArgs> FAProfileChanged;

        #endregion
    }
}
