/*
 * Simulates a broker account that fills orders locally from level-1 quotes. SubmitOrder,
 * RestoreOpenOrders and ReplaceOrder for an unknown id all go through ProcessNewOrder, which
 * stores the order in _orders by id, reports it Working and subscribes to quotes for its
 * instrument the first time that instrument is seen. Each incoming quote, and each new order on an
 * instrument that is already subscribed, runs CheckOrder. CheckOrder picks a trigger price and,
 * when the order may fill, removes it from _orders and raises OrderChanged as Filled. _sync guards
 * both collections, and Initialize should run before orders arrive because it clears _orders and
 * sets the trigger mode.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using System.Globalization;
using System.Linq;

namespace ValbeZa.RealtimeManager.SimulateDatafeed
{
    /// <summary>
    /// Simulated account that handles orders locally: market orders fill at the instrument's current
    /// price, limit and stop orders when the price reaches them. Zero trading limits stand for no limit.
    /// </summary>
    public class SimulationAccountDatafeed : DatafeedBase, ISimulationDatafeed
    {
        private EventHandler<LimitsOverflowEventArgs> _limitsOverflow;

        private EventHandler<EventArgs> _connectionStatusChanged;

        /// <summary>
        /// Every read or write of _orders and _subscribed in this class takes this lock, and order
        /// and status events are raised only after it is released.
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>Working orders by order id.</summary>
        private readonly Dictionary<int, SimulatedOrder> _orders = new Dictionary<int, SimulatedOrder>();

        /// <summary>Instruments whose quotes this account listens to.</summary>
        private readonly HashSet<IInstrument> _subscribed = new HashSet<IInstrument>();

        /// <summary>
        /// Set from the TriggerOn parameter in InitializeState; when true, buys are checked against
        /// the ask and sells against the bid, otherwise both are checked against the last price.
        /// </summary>
        private bool _triggerOnAskBid;

        public SimulationAccountDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
        }

        public override string Name
        {
            get { return "Simulation Account"; }
        }

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow
        {

            add
            {
                _limitsOverflow += value;
            }

            remove
            {
                _limitsOverflow -= value;
            }
        }
        
        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        /// <summary>
        /// Stores the status and raises ConnectionStatusChanged when it changed.
        /// </summary>
        private void RaiseConnectionStatus(DatafeedConnectionStatus value, bool changed)
        {
            // The status is stored before the event fires, so handlers that read ConnectionStatus
            // see the new value.
            ConnectionStatus = value;
            if (changed)
                _connectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }


        public override event EventHandler<EventArgs> ConnectionStatusChanged
        {

            add
            {
                _connectionStatusChanged += value;
            }

            remove
            {
                _connectionStatusChanged -= value;
            }
        }

        /// <summary>
        /// The accessors discard every handler, so this event never reaches a subscriber.
        /// </summary>
        public override event EventHandler<EventArgs> ReconnectRequested
        {

            add { }

            remove { }

        }


        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            // A null parameter set becomes an empty one so InitializeState can call TryGetValue
            // without a null check; with no TriggerOn entry, orders trigger on the last price.
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
            InitializeState();
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            // Both steps run at once: the Connecting event fires only if the status was not
            // already Connecting, and the Connected event always fires, even on a repeat call.
            RaiseConnectionStatus(DatafeedConnectionStatus.Connecting, ConnectionStatus != DatafeedConnectionStatus.Connecting);
            RaiseConnectionStatus(DatafeedConnectionStatus.Connected, true);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            lock (_sync)
            {
                // Unsubscribing inside the lock keeps ProcessNewOrder from adding an instrument
                // between this loop and Clear. Working orders stay in _orders; a later order on
                // the same instrument subscribes again, and its quotes then check the older orders
                // too.
                foreach (var instrument in _subscribed)
                    Core?.RealtimeManager?.UnsubscribeLevel1(instrument, OnQuoteReceived);
                _subscribed.Clear();
            }
            RaiseConnectionStatus(DatafeedConnectionStatus.Disconnected, ConnectionStatus != DatafeedConnectionStatus.Disconnected);
        }

        public bool IsFAAccount => false;

        public IEnumerable<string> FAProfiles => null;


        public void SubmitOrder(ITradingOrder order)
            => ProcessNewOrder(order);

        /// <summary>
        /// Only the limit and stop prices held by the SimulatedOrder are updated here; when either
        /// one differs, the order is reported Working again and checked at once against the last
        /// quote.
        /// </summary>
        public void ReplaceOrder(ITradingOrder order)
        {
            SimulatedOrder currentOrder;
            lock (_sync)
                _orders.TryGetValue(order.Id, out currentOrder);

            if (currentOrder == null)
            {
                ProcessNewOrder(order);
                return;
            }

            bool changed = false;
            // An exact inequality test: a limit of 100.25 replaced by 100.5 gives 0.25 > 0 and
            // counts as a change, while a NaN difference compares false and does not.
            if (Math.Abs(currentOrder.LimitPrice - order.Price) > 0)
            {
                currentOrder.LimitPrice = order.Price;
                changed = true;
            }
            if (Math.Abs(currentOrder.StopPrice - order.StopPrice) > 0)
            {
                currentOrder.StopPrice = order.StopPrice;
                changed = true;
            }

            if (changed)
            {
                OnOrderStatusChanged(CreateOrderChangedEventArgs(order, OrderState.Working));
                // If Core or its RealtimeManager is missing, the quote is null and CheckOrder
                // leaves the order working.
                CheckOrder(currentOrder, Core?.RealtimeManager?.GetLastQuote(order.Instrument));
            }
        }

        /// <summary>
        /// Takes the order off the working orders and reports it cancelled.
        /// </summary>
        public void CancelOrder(ITradingOrder order)
        {
            // The Cancelled report is sent whether or not the id was still in _orders.
            lock (_sync)
                _orders.Remove(order.Id);
            OnOrderStatusChanged(CreateOrderChangedEventArgs(order, OrderState.Cancelled));
        }

        public void CancelAllOrders(IAccount account)
        {
            List<SimulatedOrder> orders;
            lock (_sync)
                orders = _orders.Values.Where(o => account == null || o.Order.Account == null || o.Order.Account.Equals(account)).ToList();
            foreach (var order in orders)
                CancelOrder(order.Order);
        }

        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            return true;
        }

        public double GetMargin(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetStopDistance(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetMinQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetMaxQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetMinStepQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetQuantityDivider(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        /// The one simulated account, named after the connection, in the currency and with the starting cash its
        /// parameters give.
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            // The currency is applied only when the stored value is a Currencies value; any other
            // type leaves the account's default.
            object currency = null, cash = null;
            ConnectParameters?.TryGetValue(SimulationConnectParametersConsts.Currency, out currency);
            ConnectParameters?.TryGetValue(SimulationConnectParametersConsts.CashValue, out cash);
            var account = new DatafeedAccount
            {
                AccountNumber = AccountConnection?.ConnectionName ?? Name,
                IsDemo = true,
            };
            if (currency is Currencies)
                account.Currency = (Currencies)currency;
            if (cash != null)
                account.AccountValues = new AccountValues { { AccountItem.CashValue, Convert.ToDouble(cash, CultureInfo.InvariantCulture) } };
            return new[] { account };
        }


        /// <summary>
        /// The broker keeps no order history of its own: the orders live in the trading manager,
        /// which hands the open ones back through RestoreOpenOrders.
        /// </summary>
        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return new List<RecoveredOrder>();
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return new List<RecoveredOrder>();
        }

        public void RestoreOpenOrders(IEnumerable<ITradingOrder> orders)
        {
            // Closed orders are skipped; each open one is re-entered as a new working order and is
            // checked against quotes again.
            foreach (var order in orders.Where(o => !o.IsOrderClosed))
                ProcessNewOrder(order);
        }


        public event EventHandler<OrderChangedEventArgs> OrderChanged;

        public event EventHandler<DatafeedOrderEventArgs> NewOrder;

        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        public double GetPointValue(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public double GetTickSize(IAccount account, IInstrument instrument)
        {
            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeState()
        {
            object triggerOn = null;
            ConnectParameters.TryGetValue(SimulationConnectParametersConsts.TriggerOn, out triggerOn);
            // Any value that converts to an integer other than TriggerOnAskBid, or a missing
            // entry, leaves triggering on the last price.
            _triggerOnAskBid = triggerOn != null
                && Convert.ToInt32(triggerOn, CultureInfo.InvariantCulture) == SimulationConnectParametersConsts.TriggerOnAskBid;
            // Only the working orders are cleared; instruments already in _subscribed stay
            // subscribed.
            lock (_sync)
                _orders.Clear();
        }

        /// <summary>
        /// Accepts the order as working, listens to its instrument's quotes and fills it at once when
        /// the current price allows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessNewOrder(ITradingOrder order)
        {
            var simulated = new SimulatedOrder(order);
            bool subscribe;
            lock (_sync)
            {
                // The indexer overwrites an entry with the same id, so resubmitting an id replaces
                // its simulated state, including a stop that had already triggered.
                _orders[order.Id] = simulated;
                // HashSet.Add returns true only the first time, so each instrument is subscribed
                // once.
                subscribe = _subscribed.Add(order.Instrument);
            }

            OnOrderStatusChanged(CreateOrderChangedEventArgs(order, OrderState.Working));

            var realtimeManager = Core?.RealtimeManager;
            // Without a realtime manager, the order stays working and receives no quotes.
            if (realtimeManager == null)
                return;
            // A new subscription waits for the first delivered quote; on an instrument that is
            // already subscribed, the last quote is used so the order need not wait for the next
            // tick.
            if (subscribe)
                realtimeManager.SubscribeLevel1(order.Instrument, OnQuoteReceived);
            else
                CheckOrder(simulated, realtimeManager.GetLastQuote(order.Instrument));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnQuoteReceived(Level1Quote quote)
        {
            List<SimulatedOrder> orders;
            lock (_sync)
                orders = _orders.Values.Where(o => o.Order.Instrument.Equals(quote.Instrument)).ToList();
            foreach (var order in orders)
                CheckOrder(order, quote);
        }

        /// <summary>
        /// Fills the order when the quote's price reaches it: market orders at once, limit orders at
        /// their price or better, stop orders once the price crosses the stop (a stop-limit then works
        /// as a limit order).
        /// </summary>
        private void CheckOrder(SimulatedOrder simulated, Level1Quote quote)
        {
            if (quote == null)
                return;

            var order = simulated.Order;
            var isBuy = order.OrderDirection == OrderDirection.Buy;
            // Example: a buy in ask/bid mode with ask 0 and last 101 falls back to 101; if last is
            // also 0 or NaN, the ask is tried again and the quote is ignored.
            var price = isBuy ? (_triggerOnAskBid ? quote.AskPrice : quote.LastPrice) : (_triggerOnAskBid ? quote.BidPrice : quote.LastPrice);
            if (price <= 0 || double.IsNaN(price))
                price = quote.LastPrice > 0 ? quote.LastPrice : (isBuy ? quote.AskPrice : quote.BidPrice);
            if (price <= 0 || double.IsNaN(price))
                return;

            double fillPrice;
            switch (order.Type)
            {
                case OrderType.Market:
                    fillPrice = price;
                    break;
                case OrderType.Limit:
                    // A buy limit of 100 with a price of 99.5 fills at 99.5, not at 100, because
                    // fills always take the current price.
                    if (isBuy ? price > simulated.LimitPrice : price < simulated.LimitPrice)
                        return;
                    fillPrice = price;
                    break;
                case OrderType.Stop:
                    // A buy stop triggers once the price is at or above the stop, a sell stop once
                    // it is at or below.
                    if (isBuy ? price < simulated.StopPrice : price > simulated.StopPrice)
                        return;
                    fillPrice = price;
                    break;
                case OrderType.StopLimit:
                    // StopTriggered persists across quotes. For a buy stop 105 with limit 106: a
                    // price of 107 triggers the stop but exceeds the limit; a later 104 then fills
                    // at 104, although it is below the stop.
                    if (!simulated.StopTriggered && (isBuy ? price < simulated.StopPrice : price > simulated.StopPrice))
                        return;
                    simulated.StopTriggered = true;
                    if (isBuy ? price > simulated.LimitPrice : price < simulated.LimitPrice)
                        return;
                    fillPrice = price;
                    break;
                default:
                    return;
            }

            lock (_sync)
            {
                // A false result means a cancel or another quote's check already took the order,
                // so only one Filled report is ever sent for an id.
                if (!_orders.Remove(order.Id))
                    return;
            }

            var args = CreateOrderChangedEventArgs(order, OrderState.Filled);
            args.FilledPrice = fillPrice;
            // The whole quantity fills in one step, with a fresh 32-digit hexadecimal execution
            // id.
            args.FilledQuantity = order.Quantity;
            args.ExecutionId = Guid.NewGuid().ToString("N");
            OnOrderStatusChanged(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOrderChanged(object sender, OrderChangedEventArgs e)
        {
            OrderChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Status reports all go out through OrderChanged, with this instance as the sender.
        /// </summary>
        private void OnOrderStatusChanged(OrderChangedEventArgs e)
        {
            OnOrderChanged(this, e);
        }

        private static OrderChangedEventArgs CreateOrderChangedEventArgs(ITradingOrder order, OrderState state)
        {
            return new OrderChangedEventArgs
            {
                OrderNumber = string.IsNullOrEmpty(order.OrderNumber) ? order.Id.ToString(CultureInfo.InvariantCulture) : order.OrderNumber,
                LastChange = DateTime.Now,
                OrderState = state,
                OrderType = order.Type,
                Price = order.Price,
                StopPrice = order.StopPrice,
                Quantity = order.Quantity,
            };
        }
    }
}
