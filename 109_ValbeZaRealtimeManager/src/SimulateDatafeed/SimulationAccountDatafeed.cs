using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.UserControls.Accounts;
using ValbeZa.Plugins.Broker;
using ValbeZa.Base;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins.TradingProperties;

namespace ValbeZa.RealtimeManager.SimulateDatafeed
{
    /// <summary>
    /// Simulated account that handles orders locally, so connection calls do nothing and trading
    /// limits come back as zero or null.
    /// </summary>
    public class SimulationAccountDatafeed : DatafeedBase, ISimulationDatafeed
    {
        private EventHandler<LimitsOverflowEventArgs> _limitsOverflow;

        private EventHandler<EventArgs> _connectionStatusChanged;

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
        /// Only stores the status; the changed flag is ignored and ConnectionStatusChanged is not
        /// raised here.
        /// </summary>
        private void RaiseConnectionStatus(DatafeedConnectionStatus value, bool changed)
        {
            ConnectionStatus = value;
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
        /// Subscriptions are discarded, so handlers attached here are never called.
        /// </summary>
        public override event EventHandler<EventArgs> ReconnectRequested
        {

            add { }

            remove { }

        }


        public override void Initialize(DatafeedConnectParameters connectParams)
        {
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
        }

        public override void Disconnect(bool isManualDisconnect)
        {
        }

        public bool IsFAAccount => false;

        public IEnumerable<string> FAProfiles => null;


        public void SubmitOrder(ITradingOrder order)
            => ProcessNewOrder(order);

        public void ReplaceOrder(ITradingOrder order)
        {
            // An order id the account list does not know is handled as a new submission rather
            // than a replacement.
            var currentOrder = Core.Instance.Accounts.GetOrder(order.OrderId);

            if (currentOrder == null)
            {
                ProcessNewOrder(order);
                return;
            }

            bool changed = false;
            // Any nonzero difference counts as a change, so even a tiny price move marks the order
            // replaced.
            if (Math.Abs(currentOrder.LimitPrice - order.LimitPrice) > 0)
            {
                currentOrder.LimitPrice = order.LimitPrice;
                changed = true;
            }
            if (Math.Abs(currentOrder.StopPrice - order.StopPrice) > 0)
            {
                currentOrder.StopPrice = order.StopPrice;
                changed = true;
            }

            // Only limit and stop prices are compared; a replace that keeps both prices raises no
            // event.
            if (changed)
                OnOrderStatusChanged(new OrderChangedEventArgs(order, OrderStatus.Replaced));
        }

        /// <summary>
        /// Cancellation only raises the status event; the order itself is not changed here.
        /// </summary>
        public void CancelOrder(ITradingOrder order)
            => OnOrderStatusChanged(new OrderChangedEventArgs(order, OrderStatus.Cancelled));

        public void CancelAllOrders(IAccount account)
        {
        }

        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            return true;
        }

        /// <summary>
        /// Zero margin, distances and quantities stand for no limit in this simulated account.
        /// </summary>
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
        /// Null, not an empty list; callers must check before enumerating.
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return null;
        }


        /// <summary>
        /// Both order recovery methods return null, so no history is restored.
        /// </summary>
        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return null;
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return null;
        }

        public void RestoreOpenOrders(IEnumerable<ITradingOrder> orders)
        {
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
        /// <summary>
        /// NoInlining keeps these private members as separate methods at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeState()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessNewOrder(ITradingOrder order)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnQuoteReceived(Level1Quote quote)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOrderChanged(object sender, OrderChangedEventArgs e)
        {
        }
    }
}
