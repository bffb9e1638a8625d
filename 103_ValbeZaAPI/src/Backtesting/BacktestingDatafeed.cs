/*
 * Stands in as the datafeed during backtests. Connecting, disconnecting and every order request
 * return without acting. Its account and instrument queries give fixed answers: any time in force
 * is allowed, the limits and margin are zero, and the lists of accounts and recovered orders are
 * null. Subscriptions to new orders and account changes are passed straight to
 * BacktestingManager's events, so those notifications come from the manager and not from this
 * instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.API.Backtesting
{
    internal sealed class BacktestingDatafeed : DatafeedBase, IBacktestDatafeed
    {
        public BacktestingDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
        }

        #region IDatafeed members

        /// <summary>
        /// Set from outside and not read anywhere in this class.
        /// </summary>
        public IBacktester Backtester { get; set; }

        public override string Name
        {
            get { return "Backtesting Datafeed"; }
        }

        public event EventHandler<TradeEventArgs> IgnoreTrade;

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        /// <summary>
        /// Nothing here assigns the status, so it keeps its default value.
        /// </summary>
        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }
        public override event EventHandler<EventArgs> ConnectionStatusChanged;

        public override event EventHandler<EventArgs> ReconnectRequested;
        public override void Initialize(DatafeedConnectParameters connectParams)
        {
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
        }

        public override void Disconnect(bool isManualDisconnect)
        {
        }
        public void SubmitOrder(ITradingOrder order)
        {
        }

        public void ReplaceOrder(ITradingOrder order)
        {
        }

        public void CancelOrder(ITradingOrder order)
        {
        }

        public void CancelAllOrders(IAccount account)
        {
        }

        /// <summary>
        /// Accepts every time in force for any account.
        /// </summary>
        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            return true;
        }

        /// <summary>
        /// The margin and every quantity and stop limit below answer zero for any account and
        /// instrument.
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
        /// These three queries return null rather than empty lists, so callers must check for null
        /// before enumerating.
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return null;
        }

        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return null;
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return null;
        }

        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        /// <summary>
        /// Handlers are added to and removed from BacktestingManager's NewOrder event.
        /// Unsubscribing through this same event removes them from the manager.
        /// </summary>
        public event EventHandler<DatafeedOrderEventArgs> NewOrder
        {
            add { BacktestingManager.NewOrder += value; }
            remove { BacktestingManager.NewOrder -= value; }
        }
        /// <summary>
        /// Forwards to BacktestingManager's AccountChanged event in the same way as NewOrder.
        /// </summary>
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged
        {
            add { BacktestingManager.AccountChanged += value; }
            remove { BacktestingManager.AccountChanged -= value; }
        }


        #endregion

        #region IBacktestDatafeed members

        public void ProcessLevel1Quote(Level1Quote quote)
        {
        }

        public void ProcessBarUpdate(IInstrument instrument, Bar bar, Bar prevBar)
        {
        }

        #endregion

        private void OnNewOrder(object sender, DatafeedOrderEventArgs e)
        {
        }

        private void OnOrderChanged(object sender, OrderChangedEventArgs e)
        {
        }

        private void OnTrade(object sender, TradeEventArgs e)
        {
        }
        private void OnIgnoreTrade(TradeEventArgs e)
        {
        }
    }
}
