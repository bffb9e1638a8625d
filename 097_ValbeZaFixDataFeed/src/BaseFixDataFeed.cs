#region Using declarations

using System;
using System.Collections.Generic;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Helper;

#endregion

namespace ValbeZa.FixDataFeed
{
    /// <summary>
    /// Every member here is an empty stub or returns a default, so a concrete feed must override or
    /// hide what it needs; the non-virtual members can only be hidden, which calls through the
    /// interfaces will not reach.
    /// </summary>
    public abstract partial class BaseFixDataFeed : DatafeedBase, IDatafeedLevel1, IDatafeedTimeSales, IDatafeedOrders, IDatafeedPositions, IDatafeedHistory, IDatafeedLevel2, IDatafeedPositionsUpdater
    {
        /// <summary>
        /// Gets the status of the connection.
        /// </summary>
        /// <value>The connection status.</value>
        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        /// <summary>
        /// These events are declared but never raised in this class; subscribers get nothing unless
        /// a derived feed raises them.
        /// </summary>
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
        public override event EventHandler<EventArgs> ConnectionStatusChanged;



        public override event EventHandler<EventArgs> ReconnectRequested;

        /// <summary>
        /// Connects to the datafeed.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken = null, bool isManualConnection = false)
        {
        }

        public override void Disconnect(bool isManualDisconnect = false)
        {
        }


        /// <summary>
        /// Components the connected.
        /// </summary>
        public virtual void ComponentConnected()
        {

        }

        /// <summary>
        /// Copying the delegate to a local first would close the gap between the null check and the
        /// call if a handler unsubscribes on another thread.
        /// </summary>
        protected virtual void FireReconnectRequested()
        {
            if (ReconnectRequested != null)
                ReconnectRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Components the disconnected.
        /// </summary>
        public virtual void ComponentDisconnected()
        {

        }

        /// <summary>
        /// Called when [connection status changed].
        /// </summary>
        /// <param name="connectionStatus">The connection status.</param>
        public virtual void OnConnectionStatusChanged(DatafeedConnectionStatus connectionStatus)
        {

        }


        #region IDatafeedLevel1 Members

        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        /// <summary>
        /// Subscribes the specified instruments.
        /// </summary>
        /// <param name="instruments">The instruments.</param>
        public void Subscribe(IEnumerable<Instrument> instruments)
        {


        }

        /// <summary>
        /// Subscribes the specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        public void Subscribe(Instrument instrument)
        {


        }

        /// <summary>
        /// Unsubscribes the specified instrument.
        /// </summary>
        /// <param name="instrument">Instrument.</param>
        public SubscribeType UnSubscribe(Instrument instrument)
        {
            // default(SubscribeType) is the enum's zero value, whatever member that maps to.
            return default(SubscribeType);
        }


        /// <summary>
        /// Called when a level 1 quote is received.
        /// </summary>
        public virtual void OnLevel1(PersistentLevel1Quote quote)
        {


        }




        /// <summary>
        /// Both instrument handlers are private and empty, so derived feeds can neither call nor
        /// override them.
        /// </summary>
        private void HandleInstrumentUpdate(IInstrument instrument, object state)
        {
        }

        private void HandleInstrumentChange(IInstrument instrument, object state)
        {
        }


        #endregion


        #region IDatafeedTimeSales Members

        /// <summary>
        /// Time and sales subscription is a no-op here, so this event only fires if a derived feed
        /// raises it.
        /// </summary>
        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem;
        
        public void SubscribeTimeSales(Instrument instrument)
        {


        }


        public SubscribeType UnsubscribeTimeSales(Instrument instrument)
        {
            return default(SubscribeType);
        }
        #endregion

        #region IDatafeedOrders Members

        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        /// <summary>
        /// Submits a new Order to the plugin
        /// </summary>
        /// <param name="order">the order which must be submitted</param>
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

        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            // Every time-in-force is accepted for every account until a derived feed narrows it.
            return true;
        }

        /// <summary>
        /// All limits below return 0, which callers must not read as a real broker limit; a 0
        /// quantity divider used in a division would throw.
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

        public int GetMinOrderQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetMaxOrderQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }
        /// <summary>
        /// These lookups return null rather than an empty list, so callers that enumerate the
        /// result without a null check will throw.
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return null;
        }

        /// <summary>
        /// This signature takes an account, unlike IFixTradingConnector.GetClosedOrders, so a
        /// connector result cannot be passed through as is.
        /// </summary>
        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return null;
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return null;
        }

        /// <summary>
        /// Fires the new order event.
        /// </summary>
        /// <param name="args">The <see cref="ValbeZa.Plugins.DatafeedOrderEventArgs"/> instance containing the event data.</param>
        public virtual void OnNewOrder(DatafeedOrderEventArgs args)
        {

        }

        /// <summary>
        /// Fires the order changed event.
        /// </summary>
        /// <param name="args">The <see cref="OrderChangedEventArgs"/> instance containing the event data.</param>
        public virtual void OnOrderChanged(OrderChangedEventArgs args)
        {

        }

        /// <summary>
        /// Fires the account changed event.
        /// </summary>
        /// <param name="args">The <see cref="DatafeedAccountChangedEventArgs"/> instance containing the event data.</param>
        public virtual void OnAccountChanged(DatafeedAccountChangedEventArgs args)
        {

        }
        #endregion

        #region IDatafeedPositions Members

        public event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {
            return null;
        }
        #endregion

        #region IDatafeedPositionsUpdater implementation

        /// <summary>
        /// The callback is never invoked here, so a caller waiting on it gets no answer.
        /// </summary>
        public void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback)
        {

        }

        #endregion

        /// <summary>
        /// Unlike the other On handlers this one is not virtual, so derived feeds cannot override
        /// it.
        /// </summary>
        public void OnPositionChanged(DatafeedPositionEventArgs args)
        {

        }

        #region IDatafeedLevel2 Member

        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;

        /// <summary>
        /// Subscribes the level 2 quotes
        /// </summary>
        /// <param name="instrument"></param>
        public virtual void SubscribeLevel2(Instrument instrument)
        {
        }

        /// <summary>
        /// Unsubscribes level 2 quotes for the instrument
        /// </summary>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public virtual SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            return default(SubscribeType);
        }

        /// <summary>
        /// Called when Level2 quote is received
        /// </summary>
        /// <param name="update"></param>
        public virtual void OnLevel2(DatafeedLevel2Update update)
        {
        }

        #endregion

        /// <summary>
        /// Meant to be overridden with guards run before order operations; the base version checks
        /// nothing and lets every order through.
        /// </summary>
        protected virtual void CheckOrderAndTradingConnection(ITradingOrder order)
        {
        }

        protected virtual void CheckTradingConnection()
        {
        }
    }
}
