using System;
using System.Collections.Generic;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker;
using ValbeZa.UserInput;
using ValbeZa.LMAX.ClientApp;

namespace ValbeZa.LMAX
{
    public partial class LmaxDataFeed : IDatafeedOrders, IDatafeedPositionsUpdater, IDatafeedPositions
    {
        #region IDatafeedOrders members
        /// <summary>
        /// Opening prices are taken at the midpoint.
        /// </summary>
        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.Midpoint;

        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        public void SubmitOrder(ITradingOrder order)
        {
            // Simulated orders go to the simulation path and are never sent to the live
            // controller.
            if (order.IsSimulated) ConnectionManager.Controller.SimulateSubmitOrder(order);
            else ConnectionManager.Controller.SubmitOrder(order);

            // OrderChanged is raised straight after the controller call returns, whatever the
            // outcome of the request.
            OnOrderChanged(new OrderChangedEventArgs { ChangedOrder = order });
        }
                
        public void ReplaceOrder(ITradingOrder order)
        {
            if (order.IsSimulated) ConnectionManager.Controller.SimulateReplaceOrder(order);
            else ConnectionManager.Controller.ReplaceOrder(order);

            OnOrderChanged(new OrderChangedEventArgs { ChangedOrder = order });
        }

        public void CancelOrder(ITradingOrder order)
        {
            if (order.IsSimulated) ConnectionManager.Controller.SimulateCancelOrder(order);
            else ConnectionManager.Controller.CancelOrder(order);

            OnOrderChanged(new OrderChangedEventArgs { ChangedOrder = order });
        }

        /// <summary>
        /// Unlike the single-order methods, this method raises no OrderChanged event.
        /// </summary>
        public void CancelAllOrders(IAccount account)
        {
            if (account.IsSimulated) ConnectionManager.Controller.SimulateCancelAllOrders(account);
            else ConnectionManager.Controller.CancelAllOrders(account);
        }
        
        /// <summary>
        /// Every time in force is accepted for every account.
        /// </summary>
        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            return true;
        }

        /// <summary>
        /// Zero is returned for every account and instrument. The same holds for the stop distance
        /// and quantity getters below.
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
        /// The result is null when First.TradingManager is null.
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return First.TradingManager?.Accounts;
        }

        /// <summary>
        /// Null is returned, not an empty list, so callers must check for it.
        /// </summary>
        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return null;
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return null;
        }

        public virtual void OnNewOrder(DatafeedOrderEventArgs args)
        {
            NewOrder?.Invoke(this, args);
        }

        /// <summary>
        /// The instrument and direction arguments are ignored. Only args reaches the handlers.
        /// </summary>
        public virtual void OnOrderChanged(OrderChangedEventArgs args, IInstrument instrument = null, OrderDirection orderDirection = OrderDirection.Buy)
        {
            OrderChanged?.Invoke(this, args);
        }

        public virtual void OnAccountChanged(DatafeedAccountChangedEventArgs args)
        {
            AccountChanged?.Invoke(this, args);
        }
        #endregion

        #region IDatafeedPositions

        public event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {
            // The result is null when First.TradingManager is null.
            return First.TradingManager?.GetOpenedPositions(this);
        }

        /// <summary>
        /// No positions are fetched, and the callback is never invoked.
        /// </summary>
        public void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback)
        {
        }

        public void OnPositionChanged(DatafeedPositionEventArgs args)
        {
            // The log line is written before handlers run. A null Instrument or Position throws
            // here, and then no handler is called.
            GetApiLog().Info($"Instrument: {args.Instrument.Core.Symbol};Instrument_Id={args.Instrument.Id};Size={args.Position.PositionSize.ToString(Const.DefaultFormatDateValue)};Direction={args.Position.OrderDirection};AverPrice={args.Position.AveragePrice.ToString(Const.DefaultFormatDateValue)};OpLost={args.Position.OpenProfitLoss.ToString(Const.DefaultFormatDateValue)};");
            PositionChanged?.Invoke(this, args);
        }

        #endregion
    }
}
