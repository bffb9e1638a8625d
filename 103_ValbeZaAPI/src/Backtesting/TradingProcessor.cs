/*
 * Simulates order handling for a backtest run. Orders placed through SubmitOrder or RegisterOrder
 * are stored per run, and each bar update tries to fill the working orders of its instrument
 * against that bar's prices. A fill records an execution and passes it to AddExecution, which
 * opens, grows, shrinks, closes or reverses the instrument's single open trade; the OCO, ORO and
 * IfDone links of the filled order then act on its group mates. Level 1 quotes revalue the open
 * trades. Init must run first, since it binds the backtester whose settings and clock are read and
 * creates the trade calculator the fill and quote paths use. Most other interface members are
 * empty, return null or fixed values, or drop event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Helper.TradingManager.Accounts;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// Per instance it keeps the run's orders by id, every execution, and every trade; their ids
    /// come from the static counters below, which Init does not reset.
    /// </summary>
    internal sealed class TradingProcessor : ITradingProcessor, ITradingManager, IPlugin, ITradingDataProvider
    {
        #region Constructor

        /// <summary>
        /// Leaves the trade calculator and the backtester unset; Init has to be called before
        /// quotes, bars or fills are processed, because those paths use the calculator.
        /// </summary>
        public TradingProcessor()
        {
        }

        /// <summary>
        /// Ids go on across processors, so the runs of one backtest (one an instrument) never share an id.
        /// </summary>
        private static int s_lastOrderId, s_lastExecutionId, s_lastTradeId, s_lastGroupId;

        #endregion

        #region ITradingManager Members

        public event EventHandler<TradeEventArgs> IgnoreTrade
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        #endregion

        #region IPlugin Members

        /// <summary>
        /// Reports Loaded without going through the plugin life cycle; Init(ICore) and the other
        /// life-cycle methods below do nothing.
        /// </summary>
        public PluginState State => PluginState.Loaded;

        public ICore Core => null;

        public string MessageDisplayName => null;

        public string MessageShortName => null;

        public void PreInit()
        {
        }

        public int DefaultDecimals => 2;

        /// <summary>
        /// The account is ignored; executions of the given instrument whose LastChange lies in the
        /// closed range startDt to endDt are wrapped as ExecutionHistory, in the order they were
        /// filled. This overload, taking the concrete Instrument type, is the one that reads the
        /// run's executions; the IInstrument overload further down returns null.
        /// </summary>
        public IEnumerable<ExecutionHistory> GetExecutions(IAccount account, Instrument instrument, DateTime startDt, DateTime endDt)
        {
            return _executions.Where(e => Equals(e.Order.Instrument, instrument) && e.LastChange >= startDt && e.LastChange <= endDt).Select(e => new ExecutionHistory(e)).ToList();
        }

        public Guid Id => default(Guid);

        public string Name => null;

        public string Description => null;

        #region IPlugin Methods

        public void Init(ICore core)
        {
        }

        public void PreLoad()
        {
        }

        public void Load()
        {
        }

        public void Loaded()
        {
        }

        public void PreUnload()
        {
        }

        public void Unload()
        {
        }

        /// <summary>
        /// Returns null rather than an empty array, so callers of this member have to allow for
        /// null.
        /// </summary>
        public IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Handlers of NewExecution; FillOrder raises it once per fill, after OrderStateChanged for
        /// the same order.
        /// </summary>
        private EventHandler<ExecutionEventArgs> _newExecution;

        /// <summary>
        /// Handlers of NewOrder; RegisterOrderInternal raises it once per order, after the order is
        /// in the dictionary.
        /// </summary>
        private EventHandler<OrderEventArgs> _newOrder;

        /// <summary>
        /// Handlers of OrderStateChanged; raised on submit, fill, cancel and replace, and when an
        /// ORO fill reduces a grouped order's quantity.
        /// </summary>
        private EventHandler<OrderEventArgs> _orderStateChanged;

        /// <summary>
        /// Handlers of NewTrade; OpenTrade raises it, including for the reversed trade opened by an
        /// oversized fill.
        /// </summary>
        private EventHandler<TradeEventArgs> _newTrade;

        /// <summary>
        /// Handlers of TradeClosed; AddExecution raises it when a fill brings a trade to zero or
        /// past it.
        /// </summary>
        private EventHandler<TradeEventArgs> _tradeClosed;

        /// <summary>
        /// Handlers of TradeProfitLostChanged; raised for each open trade of an instrument on every
        /// Level 1 quote of that instrument.
        /// </summary>
        private EventHandler<TradeEventArgs> _tradeProfitLostChanged;

        private readonly Accounts _accounts;
        /// <summary>
        /// Every order placed during the run, keyed by id, closed ones included; group, cancel and
        /// replace calls look orders up here, so orders this run did not place are ignored by them.
        /// </summary>
        private readonly Dictionary<int, Order> _orderDict = new Dictionary<int, Order>();
        private readonly Dictionary<IInstrument, PositionWrapper> _positionDict;
        /// <summary>
        /// Every trade of the run, open and closed, in the order they were opened.
        /// </summary>
        private readonly List<Trade> _tradesList = new List<Trade>();
        /// <summary>
        /// All fills of the run in the order they happened; GetExecutions reads them back.
        /// </summary>
        private readonly List<Execution> _executions = new List<Execution>();
        /// <summary>
        /// The backtester given to Init; it supplies the slippage setting and the data store clock.
        /// When it is null, slippage is zero and creation times use the wall clock.
        /// </summary>
        private IBacktester _requestor;

        private PositionCalculator<Position> _positionCalculator;
        /// <summary>
        /// Created in Init; it turns fills into trade quantities and realised profit or loss, and
        /// revalues open trades on quotes.
        /// </summary>
        private PositionCalculator<Trade> _tradeCalculator;

        private bool _checkOrdersOnClose = true;

        #region Position events

        private EventHandler<PositionEventArgs> _positionChanged;
        private EventHandler<PositionEventArgs> _positionStateChanged;
        private EventHandler<PositionEventArgs> _positionClosed;
        private EventHandler<PositionEventArgs> _newPosition;
        private EventHandler<PositionExecutionEventArgs> _positionExecution;

        #endregion

        private EventHandler _delayedStatisticEvent;

        private int _lastTradeableBarTime;
        private DateTime _lastQuoteTimeSetToKeyboard;

        #endregion

        #region ITradingProcessor Methods

        /// <summary>
        /// Starts a run: binds the backtester and forgets the previous run's orders, trades and
        /// executions. Handlers subscribed to the events stay attached, and the static id counters
        /// keep counting.
        /// </summary>
        public void Init(IBacktester backtester)
        {
            _requestor = backtester;
            _orderDict.Clear();
            _tradesList.Clear();
            _executions.Clear();
            // A new calculator for each run, bound to this processor.
            _tradeCalculator = new PositionCalculator4Trades(this);
        }

        /// <summary>
        /// A quote values the open trades of its instrument at its last price.
        /// </summary>
        public void ProcessLevel1Quote(Level1Quote quote)
        {
            // GetOpenedTrades returns a copy, so the loop works on the trades open when the quote
            // arrived; trades that carry an Expiration are closed and are not revalued.
            foreach (var trade in GetOpenedTrades().Cast<Trade>().Where(x => Equals(x.Instrument, quote.Instrument)))
            {
                _tradeCalculator.UpdateProfitLoss(trade, quote, 1, quote.Timestamp);
                _tradeProfitLostChanged?.Invoke(this, new TradeEventArgs(trade, true, TradeUpdateReason.PositionUpdate));
            }
        }

        /// <summary>
        /// Each bar is one fill chance for every candidate; FillOrder leaves an order the bar does
        /// not reach untouched. The candidates are collected with ToList before any fill, so an
        /// order that only becomes fillable during this call, such as a later IfDone order whose
        /// first order fills on this same bar, is first tried on the next bar. OrderBy is stable,
        /// so sorting on "not market" (false before true) moves market orders ahead and keeps the
        /// rest in dictionary order.
        /// </summary>
        public void ProcessBarUpdate(IInstrument instrument, Bar bar, Bar prevBar)
        {
            // The orders working when the bar opens are tried on it: market orders first, as they fill at the open,
            // then the others in the order they were placed.
            foreach (var order in _orderDict.Values.Where(o => o.IsOrderOpened && Equals(o.Instrument, instrument) && IsOrderFillable(o)).OrderBy(o => o.Type != OrderType.Market).ToList())
            {
                // A fill earlier in this loop can cancel an order through its OCO or ORO group or
                // an IfDone cascade, so each entry is checked again before filling. Example: two
                // OCO orders are both reached by the bar; the first fills, the second is cancelled
                // and skipped here.
                if (order.IsOrderOpened)
                    FillOrder(order, bar);
            }
        }

        #endregion

        #region Order events

        #region Position events

        /// <summary>
        /// Position events are never raised: the handlers passed to these accessors are dropped,
        /// and the run is tracked as trades only.
        /// </summary>
        public event EventHandler<PositionEventArgs> PositionChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<PositionEventArgs> PositionStateChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<PositionEventArgs> PositionClosed
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<PositionEventArgs> NewPosition
        {
            add
            {
            }
            remove
            {
            }
        }

        #endregion

        #region Trade events

        /// <summary>
        /// One of the three trade events that keep their handlers, along with TradeClosed and
        /// NewTrade; the other trade events in this region drop subscriptions.
        /// </summary>
        public event EventHandler<TradeEventArgs> TradeProfitLostChanged
        {
            add { _tradeProfitLostChanged += value; }
            remove { _tradeProfitLostChanged -= value; }
        }

        public event EventHandler<TradeEventArgs> TradeChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<TradeEventArgs> TradeClosed
        {
            add { _tradeClosed += value; }
            remove { _tradeClosed -= value; }
        }

        public event EventHandler<TradeEventArgs> TradeRemoved
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<TradeEventArgs> NewTrade
        {
            add { _newTrade += value; }
            remove { _newTrade -= value; }
        }

        public event EventHandler<TradeEventArgs> TradeCommentChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<TradingTradeStateEventArgs> TradeState
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<TradingTradeStateEventArgs> TradeStateRemoved
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<PositionExecutionEventArgs> PositionExecution
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<TradeExecutionEventArgs> TradeExecution
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<AccountChangedEventArgs> AccountChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<ExecutionEventArgs> ExecutionRemoved
        {
            add
            {
            }
            remove
            {
            }
        }

        #endregion

        private void OnReplaced(ITradingOrder order)
        {
        }

        public void RemovePriceAlertFromGroups(IPriceAlert alert)
        {
        }

        /// <summary>
        /// Combo groups keep no grouping. The OCO, ORO and IfDone groups below link the run's orders: when one of an OCO
        /// group fills, the others are cancelled; a fill of one of an ORO group takes its quantity off the others
        /// (cancelling those it leaves none); the later orders of an IfDone group fill only from the bar after its first
        /// order filled, and are cancelled with it.
        /// </summary>
        public void CreateComboStrategyGroup(IEnumerable<ITradingOrder> orders, bool sendToBroker = true,
            IComboStrategy group = null)
        {
        }

        public void RemoveComboStrategyGroup(IComboStrategy group)
        {
        }

        private static void CancelOrderOnDemand(Order order)
        {
        }

        private static void KillOrder(Order order)
        {
        }

        private static void TerminateOrder(Order order)
        {
        }

        private void OnOCOGroupOrderAdded(ITradingOrder orderParent, ITradingOrder orderChild)
        {
        }

        // OCO groups
        public void CreateOCOGroup(IEnumerable<ITradingOrder> ordersCollection)
        {
            // An order moved into the new group leaves any OCO group it was in; OCO, ORO and
            // IfDone groups all draw their ids from the one group counter.
            CreateGroup(ordersCollection, new OCOGroup(), o => o.OCOGroup, (o, g) => o.OCOGroup = (IOCOGroup)g);
        }

        public void CreateOCOGroup(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        public void CreateOCOGroup(IPriceAlert priceAlert1, IPriceAlert priceAlert2)
        {
        }

        private void OnOCOGroupOrderRemoved(ITradingOrder orderParent, ITradingOrder orderChild)
        {
        }

        public void RemoveOrdersFromOCOGroup(IEnumerable<ITradingOrder> ordersCollection)
        {
            // Only the run's own orders are unlinked; each loses its group reference and the group
            // loses the order.
            RemoveFromGroup(ordersCollection, o => o.OCOGroup, o => o.OCOGroup = null);
        }

        private void OnOCOGroupPriceAlertRemoved(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        private void OnOCOGroupPriceAlertsRemoved(IPriceAlert priceAlert1, IPriceAlert priceAlert2)
        {
        }

        private void OnOCOGroupPriceAlertChanged(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        public void RemovePriceAlertFromOCOGroup(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        public void RemovePriceAlertFromOCOGroup(IPriceAlert priceAlert1, IPriceAlert priceAlert2)
        {
        }

        public void RemoveOCOGroup(IOCOGroup ocoGroup)
        {
            // ToList copies the members first, because the removal takes each order out of this
            // same group while the loop runs.
            if (ocoGroup != null)
                RemoveOrdersFromOCOGroup(ocoGroup.ToList());
        }

        private void OnOROGroupOrderAdded(ITradingOrder parentOrder, ITradingOrder childOrder)
        {
        }

        public void CreateOROGroup(IEnumerable<ITradingOrder> orders)
        {
            // Links orders the same way as the OCO case, on the OROGroup property; what the link
            // does when a member fills is in ProcessGroupsOnFill.
            CreateGroup(orders, new OROGroup(), o => o.OROGroup, (o, g) => o.OROGroup = (IOROGroup)g);
        }

        private void OnOROGroupOrderRemoved(ITradingOrder parentOrder, ITradingOrder childOrder)
        {
        }

        public void RemoveOrdersFromOROGroup(IEnumerable<ITradingOrder> ordersCollection)
        {
            RemoveFromGroup(ordersCollection, o => o.OROGroup, o => o.OROGroup = null);
        }

        public void RemoveOROGroup(IOROGroup oroGroup)
        {
            if (oroGroup != null)
                RemoveOrdersFromOROGroup(oroGroup.ToList());
        }

        private void OnIfDoneGroupOrderAdded(ITradingOrder orderParent, ITradingOrder orderChild)
        {
        }

        public void CreateIfDoneGroup(IEnumerable<ITradingOrder> ordersCollection)
        {
            // Whichever member the group enumerates first acts as its parent: IsOrderFillable
            // holds back the others until it has filled, and CancelOrder cancels the others along
            // with it.
            CreateGroup(ordersCollection, new IfDoneGroup(), o => o.IfDoneGroup, (o, g) => o.IfDoneGroup = (IIfDoneGroup)g);
        }

        public void CreateIfDoneGroup(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        private void OnIfDoneGroupOrderRemoved(ITradingOrder orderParent, ITradingOrder orderChild)
        {
        }

        public void RemoveOrdersFromIfDoneGroup(IEnumerable<ITradingOrder> ordersCollection)
        {
            RemoveFromGroup(ordersCollection, o => o.IfDoneGroup, o => o.IfDoneGroup = null);
        }

        private void OnIfDoneGroupPriceAlertAdded(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        private void OnIfDoneGroupPriceAlertRemoved(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        public void RemovePriceAlertFromIfDoneGroup(ITradingOrder order, IPriceAlert priceAlert)
        {
        }

        public void RemoveIfDoneGroup(IIfDoneGroup ifDoneGroup)
        {
            if (ifDoneGroup != null)
                RemoveOrdersFromIfDoneGroup(ifDoneGroup.ToList());
        }

        public void ActivateOrdersForAlert(IPriceAlert priceAlert)
        {
        }

        private void RemoveOrders(IEnumerable<ITradingOrder> orders)
        {
        }

        /// <summary>
        /// Links the run's orders among the given ones in the new group (an order leaves the group of that kind it was in).
        /// </summary>
        private void CreateGroup(IEnumerable<ITradingOrder> orders, OrdersGroup group, Func<Order, IOrdersGroup> current, Action<Order, OrdersGroup> assign)
        {
            // The id is taken even when no order ends up joining, so group ids can skip numbers;
            // Interlocked keeps them distinct across processors.
            group.Id = System.Threading.Interlocked.Increment(ref s_lastGroupId);
            Order order;
            // A null list counts as empty.
            foreach (var tradingOrder in orders ?? Enumerable.Empty<ITradingOrder>())
            {
                // Nulls, ids this run never placed, and repeats of an order already added are
                // skipped, so the group holds each run order at most once.
                if (tradingOrder == null || !_orderDict.TryGetValue(tradingOrder.Id, out order) || group.Contains(order))
                    continue;
                // Passing the current-group getter with a no-op clear takes the order out of its
                // old group of this kind without nulling the property, which assign overwrites on
                // the next line anyway.
                RemoveFromGroup(new[] { order }, current, o => { });
                group.Add(order);
                // Both sides are linked: the group lists the order and the order points back at
                // the group.
                assign(order, group);
            }
        }

        /// <summary>
        /// Unlinks in both directions; an order with no group of this kind only has its property
        /// cleared. Nulls and orders not placed in this run are skipped.
        /// </summary>
        private void RemoveFromGroup(IEnumerable<ITradingOrder> orders, Func<Order, IOrdersGroup> current, Action<Order> clear)
        {
            Order order;
            foreach (var tradingOrder in orders ?? Enumerable.Empty<ITradingOrder>())
            {
                if (tradingOrder == null || !_orderDict.TryGetValue(tradingOrder.Id, out order))
                    continue;
                (current(order) as OrdersGroup)?.Remove(order);
                clear(order);
            }
        }

        /// <summary>
        /// What a fill does to the orders grouped with the filled one: the rest of its OCO group are cancelled, the rest
        /// of its ORO group lose the filled quantity (cancelled when none is left).
        /// </summary>
        private void ProcessGroupsOnFill(Order order)
        {
            // Working OCO partners are cancelled with cancelManualy false; the list is copied
            // first because each cancel changes the state the filter reads and can cascade into
            // IfDone members.
            if (order.OCOGroup != null)
                foreach (var other in order.OCOGroup.Where(o => o != order && o.IsOrderOpened).ToList())
                    CancelOrder(other, false);
            if (order.OROGroup != null)
                foreach (var other in order.OROGroup.OfType<Order>().Where(o => o != order && o.IsOrderOpened).ToList())
                {
                    // Quantities are compared with the whole fill, because FillOrder always fills
                    // the full quantity. Example: the group holds two orders of 5; one fills 5, so
                    // the other (5 <= 5) is cancelled. Had the other held 8, it would keep 3 and
                    // stay working.
                    if (other.Quantity <= order.FilledQuantity)
                    {
                        CancelOrder(other, false);
                        continue;
                    }
                    other.Quantity -= order.FilledQuantity;
                    // Reported as a state change even though only the quantity moved.
                    _orderStateChanged?.Invoke(this, new OrderEventArgs(other));
                }
        }

        private void RemoveOrdersFromGroup(IEnumerable<ITradingOrder> orders, int orderId)
        {
        }

        private void RemoveOrderFromGroup(ITradingOrder order, int orderId)
        {
        }

        #endregion

        #region FA accounts

        // Not supported
        public event EventHandler<OrdersGroupChangedEventArgs> OrdersGroupChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        #region IFundAdvisorManager Members

        public bool IsFAAccount(IAccount account) => false;

        public IEnumerable<string> GetFAProfiles(IAccount account) => null;

        public void SetFAProfile(IAccount account, string profile)
        {
        }

        public event EventHandler FAAvailable
        {
            // Not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<AccountChangedEventArgs> FAProfileChanged
        {
            // Not supported
            add
            {
            }
            remove
            {
            }
        }

        #endregion

        #endregion

        #region ITradingKeyboard Members

        public string KeyboardCategoryName => null;

        public int TradingKeyboardCategory
        {
            get => 0;
            set
            {
            }
        }

        public bool ProcessDialogKey(Keys keyData, int keyboardCategory) => false;

        #endregion

        #region ITradingDataProvider Members

        /// <summary>
        /// Every instrument reports trading data, and CanTrade always allows trading, so no
        /// instrument is refused during a run.
        /// </summary>
        public bool HasTradingData(IInstrument instrument) => true;

        public double? GetDailyClosePrice(IInstrument instrument) => null;

        #endregion

        #region EX ITradingManager Members

        public void SubmitComboStrategy(IComboStrategy4Place strategy, bool manualSubmit)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ids are unique within the process, and the order number is just the id as text.
        /// </summary>
        private void RegisterOrderInternal(Order order)
        {
            order.Id = System.Threading.Interlocked.Increment(ref s_lastOrderId);
            order.OrderNumber = order.Id.ToString();
            // Dictionary.Add throws on a repeated key; the static counter keeps ids from repeating
            // within a process.
            _orderDict.Add(order.Id, order);
            _newOrder?.Invoke(this, new OrderEventArgs(order));
        }

        private void ValidateOrder4Place(Order4Place order4Place, bool manualSubmit)
        {
        }

        internal bool ValidateAccountForInstrument(IAccount account, IInstrument instrument)
        {
            return true;
        }

        private void SubmitOrderInternal(Order order)
        {
            // Submitting moves the order from Accepted to Working.
            order.State = OrderState.Working;
            _orderStateChanged?.Invoke(this, new OrderEventArgs(order));
        }

        private Order CreateOrder(Order4Place order4Place)
        {
            // New orders start in the Accepted state; only SubmitOrderInternal makes them Working.
            var order = new Order(order4Place) { State = OrderState.Accepted };
            // Creation and change times come from the data store's clock for the instrument, so
            // they follow the replayed data; without a backtester or data store they fall back to
            // the local wall clock.
            order.CreationTime = order.LastChange = _requestor != null && _requestor.DataStore != null ? _requestor.DataStore.Now(order.Instrument) : DateTime.Now;
            return order;
        }

        private ITradingOrder FillOrder(Order order, Level1Quote quote)
        {
            // The quote becomes a flat bar whose open, high, low and close are all the last price,
            // with zero volume, so every hit test and fill price uses that one price. Example: a
            // buy limit at 100 with a last price of 99.5 gives Low 99.5 <= 100 and fills at
            // min(100, 99.5) = 99.5.
            return FillOrder(order, new Bar(quote.Timestamp, quote.LastPrice, quote.LastPrice, quote.LastPrice, quote.LastPrice, 0));
        }

        /// <summary>
        /// Fills the order on the bar when the bar reaches it: a market order at the open, a limit order at its price
        /// or the better open, a stop order at its stop or the worse open, a stop-limit order at its limit once the
        /// stop is hit; market and stop fills lose the settings' slippage in ticks. Returns null when it stays
        /// unfilled.
        /// </summary>
        private ITradingOrder FillOrder(Order order, Bar bar)
        {
            bool buy = order.IsLong;
            double price;
            // Slippage is counted in ticks and signed against the trader. Example: a setting of 2
            // ticks with a tick size of 0.25 adds 0.5 to a buy and takes 0.5 off a sell. Only
            // market and stop fills apply it.
            double slippage = (_requestor != null ? _requestor.Settings.Slippage : 0) * order.Instrument.TickSize * (buy ? 1 : -1);
            // Both tests are computed for every order type, but only the cases whose when-clause
            // uses them read them. A buy stop is hit when the high reaches it and a sell stop when
            // the low does; a buy limit is hit when the low reaches it and a sell limit when the
            // high does.
            bool stopHit = buy ? bar.High >= order.StopPrice : bar.Low <= order.StopPrice;
            bool limitHit = buy ? bar.Low <= order.Price : bar.High >= order.Price;
            switch (order.Type)
            {
                case OrderType.Market:
                    // Market orders always fill, at the open. Example: an open of 100 plus the 0.5
                    // above gives a buy fill at 100.5.
                    price = bar.Open + slippage;
                    break;
                case OrderType.Limit when limitHit:
                    // A bar that opens through the limit fills at the open, the better price.
                    // Example: a buy limit at 99 with an open of 98 fills at 98; with an open of
                    // 100 and a low of 98.5 it fills at 99.
                    price = buy ? Math.Min(order.Price, bar.Open) : Math.Max(order.Price, bar.Open);
                    break;
                case OrderType.Stop when stopHit:
                    // A gap past the stop fills at the open, the worse price, before slippage.
                    // Example: a buy stop at 101 with an open of 100 and a high of 102 fills at
                    // 101 + 0.5 = 101.5; with an open of 103 it fills at 103.5.
                    price = (buy ? Math.Max(order.StopPrice, bar.Open) : Math.Min(order.StopPrice, bar.Open)) + slippage;
                    break;
                case OrderType.StopLimit when stopHit && limitHit:
                    // The stop and the limit must both be reached within the same bar; the fill
                    // takes the limit price with no gap or slippage adjustment.
                    price = order.Price;
                    break;
                default:
                    // An order the bar does not reach keeps its state and is tried again on the
                    // next bar.
                    return null;
            }
            order.State = OrderState.Filled;
            // Fills are all or nothing: the whole quantity fills at one price.
            order.FilledQuantity = order.Quantity;
            order.AvgFillPrice = price;
            order.LastChange = bar.Timestamp;
            // The execution carries the bar's timestamp and the fill price; its id comes from the
            // static counter.
            var execution = new Execution
            {
                Id = System.Threading.Interlocked.Increment(ref s_lastExecutionId),
                Order = order,
                XmlOrderId = order.Id,
                Price = price,
                Quantity = order.Quantity,
                LastChange = bar.Timestamp,
            };
            _executions.Add(execution);
            // The instrument's one open trade, or null, decides whether this fill opens, changes
            // or closes a trade.
            AddExecution(execution, GetOpenedTrade(order.Instrument));
            // Told once the trades hold the fill.
            _orderStateChanged?.Invoke(this, new OrderEventArgs(order));
            _newExecution?.Invoke(this, new ExecutionEventArgs(execution));
            // Group effects come last, so a cancelled OCO partner or a reduced ORO partner is
            // reported after the fill itself.
            ProcessGroupsOnFill(order);
            // The filled order is returned; the unfilled path above returns null.
            return order;
        }

        /// <summary>
        /// Leaves the order in the Accepted state; SubmitOrder below also makes it Working and
        /// raises OrderStateChanged.
        /// </summary>
        public ITradingOrder RegisterOrder(Order4Place order4Place, bool manualSubmit)
        {
            bool placed;
            return PlaceOrder(order4Place, false, out placed);
        }

        public ITradingOrder SubmitOrder(Order4Place order4Place, bool manualSubmit)
        {
            bool placed;
            return PlaceOrder(order4Place, true, out placed);
        }

        /// <summary>
        /// Placement cannot fail here: placed is always true and the new order is always returned.
        /// NewOrder is raised first, then, for a submitted order, OrderStateChanged once its state
        /// moves to Working.
        /// </summary>
        private ITradingOrder PlaceOrder(Order4Place order4Place, bool submitOrder, out bool placed)
        {
            var order = CreateOrder(order4Place);
            RegisterOrderInternal(order);
            if (submitOrder)
                SubmitOrderInternal(order);
            placed = true;
            return order;
        }

        /// <summary>
        /// Finds the order by the id carried in order4Place; an unknown id or an order that is not
        /// working-replaceable gives null. The order keeps its id, state, instrument, direction and
        /// group links, while price, stop, quantity, type and name are overwritten in place, so the
        /// next fill test uses the new values.
        /// </summary>
        public ITradingOrder ReplaceOrder(Order4Place order4Place, bool manualSubmit)
        {
            Order order;
            if (!_orderDict.TryGetValue(order4Place.Id, out order) || !order.IsOrderWorkingReplaceable)
                return null;
            order.Price = order4Place.Price;
            order.StopPrice = order4Place.StopPrice;
            order.Quantity = order4Place.Quantity;
            order.Type = order4Place.Type;
            order.Name = order4Place.Name;
            _orderStateChanged?.Invoke(this, new OrderEventArgs(order));
            return order;
        }

        /// <summary>
        /// All cancel overloads ignore the force and routeToDatafeed flags.
        /// </summary>
        public void CancelOrder(ITradingOrder order, bool cancelManualy)
        {
            CancelOrder(order, cancelManualy, false, false);
        }

        public void CancelOrder(ITradingOrder order, bool cancelManualy, bool force)
        {
            CancelOrder(order, cancelManualy, force, false);
        }

        /// <summary>
        /// Null, unknown or already closed orders are ignored, so cancelling twice raises no second
        /// event.
        /// </summary>
        public void CancelOrder(ITradingOrder tradingOrder, bool cancelManualy, bool force, bool routeToDatafeed)
        {
            Order order;
            if (tradingOrder == null || !_orderDict.TryGetValue(tradingOrder.Id, out order) || order.IsOrderClosed)
                return;
            // Cascaded cancels reuse cancelManualy and go through this same method; none of them
            // is the group's first order, so the cascade stops after one level.
            order.State = OrderState.Cancelled;
            _orderStateChanged?.Invoke(this, new OrderEventArgs(order));
            // The later orders of an IfDone group go with its first order, which can no longer be done.
            if (order.IfDoneGroup != null && order.IfDoneGroup.FirstOrDefault() == order)
                foreach (var other in order.IfDoneGroup.Skip(1).Where(o => o.IsOrderOpened).ToList())
                    CancelOrder(other, cancelManualy);
        }

        public void CancelAllOrders(IAccount account, bool cancelManualy)
        {
        }

        /// <summary>
        /// Cancels every order of the run; closed ones are skipped inside CancelOrder. ToList
        /// snapshots the values before any cancel.
        /// </summary>
        public void CancelAllOrders(bool cancelManualy)
        {
            foreach (var order in _orderDict.Values.ToList())
                CancelOrder(order, cancelManualy);
        }

        public void CancelAllOrders(IAccount account, IInstrument instrument)
        {
        }

        public void AssignTimeFrame(IEnumerable<ITradingOrder> orders, ITimeFrame timeFrame)
        {
            // not supported
        }

        public void EditOrderParams(ITradingOrder tradingOrder, OrderChangeParams aParams)
        {
        }

        public void AddCommission(ITradingOrder tradingOrder, double commission)
        {
        }

        public void SetOrderStrategies(ITradingOrder tradingOrder, string[] strategies)
        {
        }

        public void SetOrderIsManuallyConfirmable(
            ITradingOrder tradingOrder,
            bool isManuallyConfirmable)
        {
        }

        public void SetOrderIsStopLoss(ITradingOrder tradingOrder, bool isStopLoss)
        {
        }

        public void SetOrderHitTrigger(ITradingOrder tradingOrder, TriggerOnPriceType hitTrigger)
        {
        }

        public IAccount GetAccount(int id) => null;

        public IAccount GetAccount(string name) => null;

        public IAccount GetAccount(IInstrument instrument) => null;

        private bool IsAccountConnected(IAccount account) => true;

        public void SetDefaultAccount(IAccount newDefaultAccount)
        {
        }

        public bool IsAccountFlat(IAccount account) => true;

        #endregion

        #region Accessors

        /// <summary>
        /// A copy of all orders of the run, closed ones included, so callers can enumerate it while
        /// new orders are added.
        /// </summary>
        public IEnumerable<ITradingOrder> RegisteredOrders => _orderDict.Values.ToList();

        public IEnumerable<ITradingOrder> ActiveRegisteredOrders => null;

        public IEnumerable<ITradingOrder> OpenedOrders => null;

        public IEnumerable<ITradingOrder> GetRegisteredOrders(IAccount account, IInstrument instrument)
        {
            return null;
        }

        public IEnumerable<ITradingOrder> ActiveOpenedOrders => null;

        public IEnumerable<ITradingOrder> GetOpenedOrders(IAccount account, IInstrument instrument)
        {
            // The account is ignored; a null instrument returns the opened orders of every
            // instrument.
            return _orderDict.Values.Where(o => o.IsOrderOpened && (instrument == null || Equals(o.Instrument, instrument))).ToList();
        }

        public IEnumerable<ITradingOrder> SubmittedOrders => null;
        public IEnumerable<ITradingOrder> ActiveSubmittedOrders => null;

        public IEnumerable<ITradingOrder> GetOrders(IAccount account,
                DateRangeFilterType filterType, DateTime startDt, DateTime endDt)
        {
            // not supported
            return null;
        }

        public IEnumerable<ITradingOrder> GetOrders(IAccount account, IEnumerable<string> orderNumbers)
        {
            // not supported
            return null;
        }

        public string GetOrderNumber(int orderId)
        {
            return null;
        }

        public string GetOrderNumberByServerOrderId(IAccount account, string serverOrderId)
        {
            return null;
        }

        public IInstrument GetOrderInstrument(IAccount account, string orderNumber)
        {
            return null;
        }

        #region Executions accessors

        public IEnumerable<ExecutionHistory> GetExecutions(IAccount account,
                DateTime startDt, DateTime endDt)
        {
            // not supported
            return null;
        }

        public IEnumerable<ExecutionHistory> GetExecutions(IAccount account, IInstrument instrument,
                DateTime startDt, DateTime endDt)
        {
            // not supported
            return null;
        }

        public IEnumerable<ExecutionHistory> GetExecutions(int orderId)
        {
            // not supported
            return null;
        }

        public void DeleteExecution(ExecutionHistory execution)
        {
            // not supported
        }

        #endregion

        public void DeleteOrder(ITradingOrder order)
        {
            // not supported
        }

        public IEnumerable<ITradingOrder> GetOpenOrders(IDatafeedOrders datafeed)
        {
            // not supported
            return null;
        }

        public IEnumerable<ITradingOrder> GetTradeOrders(ITradingTrade trade)
        {
            return null;
        }

        #endregion

        #region Accounts

        public IAccounts Accounts => null;

        public IEnumerable<IDatafeedOrders> CurrentDatafeeds => null;

        public bool CanTrade(IInstrument instrument)
        {
            return true;
        }

        /// <summary>
        /// Reads true whatever is assigned.
        /// </summary>
        public bool CheckOrdersOnClose
        {
            get => true;
            set
            {
            }
        }

        public void RequestManuallyConfirmableStatus(ITradingOrder order)
        {
        }

        public bool RequoteOrder(ITradingOrder tradingOrder) => true;

        public bool IsKnownOrder(IAccount account, string orderNumber) => false;

        public IEnumerable<OrdersLogRecord> GetOrdersLog(OrdersLogFilter filter) => null;

        #endregion

        #region Setters and Getters

        public void AddExecution(ITradingExecution execution, ITradingTrade trade)
        {
            // One trade per instrument at a time: a fill opens it, adds to it, or closes it; a fill past its quantity
            // closes it and opens the reversed trade with what is left.
            var order = execution.Order;
            // Buys count positive and sells negative; the trade's Quantity follows the same sign.
            int signedQuantity = order.IsLong ? execution.Quantity : -execution.Quantity;
            // Only Trade instances are worked on; any other ITradingTrade is treated as if no
            // trade were open.
            var open = trade as Trade;
            // With no open trade for the instrument, the fill opens one.
            if (open == null)
            {
                OpenTrade(execution, signedQuantity);
                return;
            }
            double closedPL;
            int before = open.Quantity;
            // The calculator returns the position after the fill and, through closedPL, the profit
            // or loss the fill realised; both paths below read from it.
            var state = _tradeCalculator.AddExecution2Position(open, order.OrderDirection, execution.Price, signedQuantity, execution.Commission, execution.LastChange, 1, out closedPL);
            // The same sign means the fill adds to the trade. Example: long 2 plus a buy of 3
            // gives long 5, and CumulatedQuantity grows from 2 to 5, the total ever entered.
            if (Math.Sign(before) == Math.Sign(signedQuantity))
            {
                // The calculator's state is copied in full only on this path; the reducing path
                // below takes just its quantity.
                Position.Copy(state, open);
                open.CumulatedQuantity += Math.Abs(signedQuantity);
                return;
            }
            // The part of the fill that closes the trade. Example: long 2 with a sell of 5 closes
            // 2; long 5 with a sell of 2 also closes 2.
            int closed = Math.Min(Math.Abs(before), Math.Abs(signedQuantity));
            // The order exits from the trade's entry order.
            var exit = order as Order;
            // Set only when the exit order has no entry order yet.
            if (exit != null && exit.EntryOrder == null)
                exit.EntryOrder = open.EntryOrder;
            // Volume counts the quantity exited so far, so this is a running weighted average.
            // Example: 1 already exited at 110 and now 2 at 113 give (110 * 1 + 113 * 2) / 3 =
            // 112, and Volume becomes 3.
            open.AvgExitPrice = (open.AvgExitPrice * open.Volume + execution.Price * closed) / (open.Volume + closed);
            open.Volume += closed;
            // ExitPrice and ExitReason keep only the latest exit's price and order name; an exit
            // placed by CloseTrade gives the name Close.
            open.ExitPrice = execution.Price;
            open.ExitReason = order.Name;
            open.ClosedProfitLoss += closedPL;
            open.LastChangeDateTime = execution.LastChange;
            // A partial exit: the trade stays open with the smaller quantity from the calculator.
            if (Math.Abs(signedQuantity) < Math.Abs(before))
            {
                open.Quantity = state.Quantity;
                return;
            }
            // A closed trade reports the total it ever held rather than zero, and the Expiration
            // set to the fill time makes GetOpenedTrade and GetOpenedTrades pass it over.
            open.Quantity = (int)open.CumulatedQuantity;
            open.Expiration = execution.LastChange;
            // Handlers see the trade already carrying its exit fields, total quantity and
            // Expiration.
            _tradeClosed?.Invoke(this, new TradeEventArgs(open, true, TradeUpdateReason.Execution));
            // A reversal: the remainder opens a new trade on the other side, with the same order
            // as its entry. Example: long 2 with a sell of 5 gives -5 + 2 = -3, a short of 3.
            if (Math.Abs(signedQuantity) > Math.Abs(before))
                OpenTrade(execution, signedQuantity + before);
        }

        private void OpenTrade(ITradingExecution execution, int signedQuantity)
        {
            var order = execution.Order;
            double closedPL;
            // Passing null makes the calculator start a new trade at the fill's price and signed
            // quantity.
            var trade = _tradeCalculator.AddExecution2Position(null, order.OrderDirection, execution.Price, signedQuantity, execution.Commission, execution.LastChange, 1, out closedPL);
            // Trade ids are unique within the process through the static counter; GetTrade looks
            // them up.
            trade.Id = System.Threading.Interlocked.Increment(ref s_lastTradeId);
            trade.Instrument = order.Instrument;
            trade.TimeFrame = order.TimeFrame;
            trade.EntryOrder = order;
            trade.EntryReason = order.Name;
            // CumulatedQuantity begins at the opening size and grows with each adding fill.
            trade.CumulatedQuantity = Math.Abs(signedQuantity);
            trade.IsValid = true;
            // Appended last, so the LastOrDefault in GetOpenedTrade finds the newest trade of the
            // instrument.
            _tradesList.Add(trade);
            // NewTrade fires after the trade is listed, so handlers can already find it through
            // GetOpenedTrade and GetTrade.
            _newTrade?.Invoke(this, new TradeEventArgs(trade, true, TradeUpdateReason.Execution));
        }

        public void EditExecution(ITradingExecution execution)
        {
        }

        public void EditOrder(ITradingOrder order)
        {
        }

        public void RenameOrder(ITradingOrder order, string name)
        {
        }

        public ITradingOrder GetOrder(int orderId)
        {
            return null;
        }

        public ITradingOrder GetOrder(IDatafeed datafeed, string orderNumber)
        {
            return null;
        }

        public void AddOrder(ITradingOrder order)
        {
        }

        public void AddTradeState(ITradingTradeState tradeState, ITradingTrade trade)
        {
        }

        public string OrderReasonManually => null;

        public string OrderReasonClose => null;

        public string GetTradeReason(string orderName)
        {
            return null;
        }

        public double GetMarketOrderPrice(IInstrument instrument, OrderDirection direction,
                double defPrice = 0.0, IDatafeed datafeed = null)
        {
            return 0;
        }

        public void RequestMarginImpact(IComboStrategy4Place strategy,
                DatafeedMarginImpactCallback callback, bool silent = false)
        {
        }

        #endregion

        #region ITradingDataProvider Members

        public event EventHandler<OrderEventArgs> RegisteredOrderChanged
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<OrderEventArgs> OrderStateChanged
        {
            add { _orderStateChanged += value; }
            remove { _orderStateChanged -= value; }
        }

        // not supported
        public event EventHandler<OrderEventArgs> OrderSubmitedToBroker
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<OrderEventArgs> NewOrder
        {
            add { _newOrder += value; }
            remove { _newOrder -= value; }
        }

        public event EventHandler<OrderEventArgs> OrderRemoved
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<OrderEventArgs> OrderStrategiesChanged
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<OrderEventArgs> OrderIsManuallyConfirmableChanged
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<OrderEventArgs> OrderManuallyConfirmableStatusRequested
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Raised by FillOrder once per fill, after OrderStateChanged for the filled order.
        /// </summary>
        public event EventHandler<ExecutionEventArgs> NewExecution
        {
            add { _newExecution += value; }
            remove { _newExecution -= value; }
        }

        public event EventHandler<ExecutionEventArgs> ExecutionChanged
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<TradingDatafeedChangedEventArgs> TradingDatafeedChanging
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<TradingDatafeedChangedEventArgs> TradingDatafeedChanged
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<AccountChangingEventArgs> DefaultAccountChanging
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler<AccountChangedEventArgs> DefaultAccountChanged
        {
            // not supported
            add
            {
            }
            remove
            {
            }
        }

        #endregion

        #region Positions

        public ITradingPosition GetOpenedPosition(IAccount account, IInstrument instrument)
        {
            return null;
        }

        public ITradingPosition GetOpenedPosition(IInstrument instrument)
        {
            return null;
        }

        public IEnumerable<ITradingPosition> GetOpenedPositions()
        {
            return null;
        }

        public IEnumerable<ITradingPosition> GetOpenedPositions4ActiveAccounts()
        {
            return null;
        }

        public ITradingPosition GetPosition(IAccount account, IInstrument instrument)
        {
            return null;
        }

        public ITradingTrade GetOpenedTrade(IAccount account, IInstrument instrument)
        {
            return null;
        }

        public ITradingTrade GetOpenedTrade(IInstrument instrument)
        {
            // The newest trade of the instrument with a non-zero quantity and no Expiration;
            // AddExecution sets Expiration on a closed trade before opening its reversal, so the
            // old trade no longer matches.
            return _tradesList.LastOrDefault(x => x.Quantity != 0 && Equals(x.Instrument, instrument) && x.Expiration == default(DateTime));
        }

        public IEnumerable<ITradingTrade> GetOpenedTrades4Account(IAccount account)
        {
            return null;
        }

        public IEnumerable<ITradingTrade> GetOpenedTradesForInstrumentAndRelated(IInstrument instrument)
        {
            return null;
        }

        public IEnumerable<ITradingTrade> GetOpenedTrades()
        {
            // Open means no Expiration; a copy of the matching trades is returned.
            return _tradesList.Where(x => x.Expiration == default(DateTime)).ToList();
        }

        public IEnumerable<ITradingTrade> GetOpenedTrades4ActiveAccounts()
        {
            return null;
        }

        public bool IsTradeClosing(ITradingTrade trade, out ITradingOrder tradeClosingOrder)
        {
            tradeClosingOrder = null;
            // The result is whether the trade is still open; tradeClosingOrder is always null.
            return GetOpenedTrades().Contains(trade);
        }

        #endregion

        #region Setters and Getters

        #region Positions

        public void CloseTrade(ITradingTrade trade, bool bManualy)
        {
            // A market order for the trade's quantity, on the other side.
            if (trade == null || !GetOpenedTrades().Contains(trade))
                return;
            // The order is submitted, not filled: it fills on the next bar of the instrument at
            // the open plus slippage, among the first orders tried there, and its name becomes the
            // trade's ExitReason.
            SubmitOrder(new Order4Place
            {
                Instrument = trade.Instrument,
                TimeFrame = trade.TimeFrame,
                Quantity = Math.Abs(trade.Quantity),
                Type = OrderType.Market,
                OrderDirection = trade.Quantity > 0 ? OrderDirection.Sell : OrderDirection.Buy,
                Name = "Close",
            }, bManualy);
        }

        public void FlatTrade(ITradingTrade trade)
        {
        }

        public void FlatTrades(IAccount account)
        {
        }

        public void FlatTrades(IAccount account, Instrument instrument)
        {
        }

        public void FlatPositions(IAccount account, Instrument instrument)
        {
        }

        public void Flat(IAccount account, IInstrument instrument)
        {
        }

        public void FlatAll()
        {
        }

        private void FlatAllInternal(bool manually)
        {
        }

        public void EditTradeParams(ITradingTrade trade, TradeChangeParams aParams)
        {
        }

        public void EditTradeStatesUrl(ITradingTrade trade, string url)
        {
        }

        public byte[] GetTradeComment(ITradingTrade trade)
        {
            return null;
        }

        public void SetTradeComment(ITradingTrade trade, byte[] data)
        {
        }

        public void SetTradeExpiration(ITradingTrade trade, DateTime expiration)
        {
        }

        public IEnumerable<ITradingPosition> GetClosedPositions(IAccount account,
                DateTime startDt, DateTime endDt)
        {
            // not supported
            return null;
        }

        #endregion

        #region Trades

        /// <summary>
        /// Throws rather than returning null, unlike most members this class does not support.
        /// </summary>
        public ICollection<ExecutionHistory> GetTradeExecutions(int tradeId)
        {
            // not supported
            throw new NotSupportedException();
        }

        public IDictionary<int, ICollection<ExecutionHistory>> GetTradeExecutions(IEnumerable<int> tradesId)
        {
            // not supported
            throw new NotSupportedException();
        }

        public ITradingTrade GetTrade(int id)
        {
            // First match by id; trade ids are never reused within a process.
            return _tradesList.FirstOrDefault(x => x.Id == id);
        }

        public int GetTradeIdByExecutionId(int executionId)
        {
            return 0;
        }

        /// <summary>
        /// This returns a completed Task wrapping an empty sequence, so awaiting it yields no
        /// trades.
        /// </summary>
        public Task<IEnumerable<ITradingTrade>> GetTradesAsync
            (IAccount account, DateRangeFilterType filterType, DateTime startDt, DateTime endDt, int limit)
        {
            return Task.FromResult<IEnumerable<ITradingTrade>>(Array.Empty<ITradingTrade>());
        }

        public IEnumerable<ITradingTradeState> GetOpenedTradeStates(IAccount account)
        {
            return null;
        }

        public IEnumerable<ITradingTradeState> GetTradeStates(IAccount account,
            DateRangeFilterType filterType, DateTime startDt, DateTime endDt)
        {
            // not supported
            return null;
        }

        public IEnumerable<ITradingTradeState> GetTradeStates(ITradingTrade trade)
        {
            return null;
        }

        public IEnumerable<ITradingTradeState> GetTradeStates(ITrade trade)
        {
            return null;
        }

        public IEnumerable<TradeWithStates> GetTradeStatesWithTrade(IAccount account, DateTime startDt, DateTime endDt)
        {
            // not supported
            return null;
        }

        public void ReadTradeStatesWithTrade(TradeStateQueryParams queryParams)
        {
            // not supported
        }

        public IEnumerable<ExecutionHistory> GetTradeStateExecutions(ITradingTradeState tradeState)
        {
            // not supported
            return null;
        }

        #endregion

        #region TradeSetups

        public void AddChangeTradeSetup(TradeSetupParams tradeSetupParams)
        {
            // not supported
        }

        public List<ITradeSetup> GetTradeSetupsByTrade(int tradeId, int orderId)
        {
            // not supported
            return null;
        }

        public ITradeSetup GetTradeSetupByTradeAndTime(int tradeId, int orderId, DateTime time)
        {
            // not supported
            return null;
        }

        public List<ITradeSetup> GetTradeSetups(IAccount account, IInstrument instrument, DateTime startDt, DateTime endDt)
        {
            // not supported
            return null;
        }

        #endregion

        #region ITradingKeyboard Methods

        public bool ProcessTradingKeys(Keys keys, IInstrument instrument, ITimeFrame timeFrame, int quantity = 0)
        {
            return true;
        }

        #endregion

        #region ITradingProcessor Other Methods

        public bool ProcessTradingActions(TradingActions action, IInstrument instrument,
                ITimeFrame timeFrame, int quantity = 0)
        {
            return true;
        }

        #region Show dialogs

        public void ShowEditTradeDialog(ITradingTrade trade)
        {
        }

        public void ShowEditTradeDialog(ITradingOrder order)
        {
        }

        #endregion

        #region Delete Entity Methods

        public void DeleteTrade(ITradingTrade trade)
        {
        }

        public void DeleteTradeState(ITradingTradeState tradeState)
        {
            // not supported
        }

        public void EditTrade(ITradingTrade trade)
        {
        }

        public void EditTradeState(ITradingTradeState tradeState, bool updateProfitLoss = true)
        {
            // not supported
        }

        #endregion

        #endregion

        #region ITradingManager Backtesting Methods

        public void ReverseTrade(IAccount account, IInstrument instrument,
                ITimeFrame timeFrame, IOrder entryOrder)
        {
        }

        public void AsyncUpdateStatistic(IEnumerable<ITradingTradeState> tradeStates)
        {
        }

        #endregion

        #endregion

        #region Helpers

        private StrategyBase GetStrategy()
        {
            return null;
        }

        private DateTime GetLatestTime(IInstrument instrument)
        {
            return default(DateTime);
        }

        private void SetQuoteToKeyboard(Level1Quote level1Quote)
        {
        }

        private bool MatchesOrder(Order4Place order4Place, Order order)
        {
            return true;
        }

        private void UpdateOrder(Order order)
        {
        }

        private void CheckOrder(ITradingOrder order)
        {
        }

        private void OnOrdersGroupChanged(IOrdersGroup group, OrdersGroupChangedEventArgs.Action action,
            ITradingOrder order)
        {
        }

        private void ProcessDatafeedOrder(IDatafeedOrders datafeed, DatafeedOrderEventArgs e, bool isNew)
        {
        }

        private bool ProcessDatafeedOrderChanged(IDatafeedOrders datafeed, OrderChangedEventArgs e, bool isNew)
        {
            return true;
        }

        private void RaiseNewOrder(ITradingOrder order)
        {
        }

        private void RaiseOrderRemoved(ITradingOrder order)
        {
        }

        private void RaiseOrderStateChanged(ITradingOrder order)
        {
        }

        private void RaiseRegisteredOrderChanged(ITradingOrder order, Dictionary<int, object> changes)
        {
        }

        private void LogException(Exception exception)
        {
        }

        private void ProcessNewExecution(IDatafeedOrders datafeed, Execution execution, bool isNew)
        {
        }

        private void ProcessExecutionChanged(IDatafeedOrders datafeed, Execution execution, bool isNew)
        {
        }

        private void RaisePositionExecution(ITradingPosition position, ITradingExecution execution)
        {
        }

        private void UpdatePositionExecution(ITradingPosition position, ITradingExecution execution)
        {
        }

        private void RaiseNewTrade(Trade trade)
        {
        }

        private void RefreshTradeProfitLoss(Trade trade, Level1Quote quote)
        {
        }

        private void UpdateAccountCash(Account account, double value)
        {
        }

        private void RaiseAccountChanged(IAccount account)
        {
        }

        private void ProcessExecution(Execution execution, bool isNew, bool refresh)
        {
        }

        private void UpdateAccountBalance(IAccount account, double value)
        {
        }

        private Trade FindTrade(IInstrument instrument, TimeFrame timeFrame)
        {
            return null;
        }

        private void AddTradeExecution(Trade trade, ITradingExecution execution)
        {
        }

        private void FinishTrade(Trade trade)
        {
        }

        private void RaiseTradeExecution(ITradingTrade trade, ITradingExecution execution)
        {
        }

        private void UpdateTradeExecution(ITradingTrade trade, ITradingExecution execution)
        {
        }

        private void FlatInstrument(IInstrument instrument, bool manually, double price, DateTime time)
        {
        }

        private void FlatTradeInternal(ITradingTrade trade, bool manually, double price, DateTime time)
        {
        }

        private void CloseTradeInternal(ITradingTrade trade, bool manually)
        {
        }

        public void FlatPosition(ITradingPosition position)
        {
        }

        private void FlatPositionInternal(ITradingPosition position, bool manually, double price, DateTime time)
        {
        }

        private void OnTradeIgnored(TradeEventArgs e)
        {
        }

        private Currencies GetCurrency(IInstrument instrument)
        {
            return default(Currencies);
        }

        private void ProcessTime(DateTime time)
        {
        }

        private bool IsOrderActive(ITradingOrder order)
        {
            return true;
        }

        /// <summary>
        /// A later order of an IfDone group can fill only once the group's first order has filled.
        /// </summary>
        private bool IsOrderFillable(ITradingOrder order)
        {
            // An order outside any IfDone group has no first order and is always fillable, and so
            // is the group's first order itself. Example: for a group [A, B], ProcessBarUpdate
            // skips B until A's state is Filled; if A is cancelled, CancelOrder cancels B with it.
            var first = order.IfDoneGroup?.FirstOrDefault();
            return first == null || first == order || first.State == OrderState.Filled;
        }

        private bool IsOrderExpired(ITradingOrder order)
        {
            return true;
        }

        private bool IsPositionOpened(ITradingPosition position)
        {
            return true;
        }

        private bool IsTradeOpened(Trade trade)
        {
            return true;
        }

        private KeyValuePair<int, ICollection<ExecutionHistory>> GetTradeExecutionsPair(int tradeId)
        {
            return default(KeyValuePair<int, ICollection<ExecutionHistory>>);
        }

        private void OnDatafeedOrder(object sender, DatafeedOrderEventArgs e)
        {
        }

        private void OnDatafeedOrderChanged(object sender, OrderChangedEventArgs e)
        {
        }

        private void OnTradeEvent(object sender, TradeEventArgs e)
        {
        }

        #endregion
    }
}
