/*
 * Routes order submit, replace and cancel calls to the controller of `ConnectionManager`, choosing
 * the simulated or the live call from the account's `IsSimulation` flag. After each single-order
 * call it raises `OrderChanged` carrying only the order number. Account and open-position lists
 * are read from `First.TradingManager`. Position changes are written to the market API log before
 * `PositionChanged` is raised.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.LMAX.ClientApp;

namespace ValbeZa.LMAX
{
    public partial class LmaxDataFeed : IDatafeedOrders, IDatafeedPositionsUpdater, IDatafeedPositions
    {
        #region IDatafeedOrders members
        /// <summary>
        /// Bars open at their first tick (this plug-in API's strategies have no midpoint one).
        /// </summary>
        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        /// <summary>
        /// Raised by `OnOrderChanged` after every submit, replace or cancel of one order, whatever
        /// the controller call did, as long as that call returns without throwing.
        /// </summary>
        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        public void SubmitOrder(ITradingOrder order)
        {
            // A simulation account never reaches the live controller methods, and a live account
            // never reaches the simulated ones.
            if (order.Account.IsSimulation) ConnectionManager.Controller.SimulateSubmitOrder(order);
            else ConnectionManager.Controller.SubmitOrder(order);

            // Subscribers get only `OrderNumber`, so they must look up the order's new state
            // themselves.
            OnOrderChanged(new OrderChangedEventArgs { OrderNumber = order.OrderNumber });
        }
                
        public void ReplaceOrder(ITradingOrder order)
        {
            if (order.Account.IsSimulation) ConnectionManager.Controller.SimulateReplaceOrder(order);
            else ConnectionManager.Controller.ReplaceOrder(order);

            OnOrderChanged(new OrderChangedEventArgs { OrderNumber = order.OrderNumber });
        }

        public void CancelOrder(ITradingOrder order)
        {
            if (order.Account.IsSimulation) ConnectionManager.Controller.SimulateCancelOrder(order);
            else ConnectionManager.Controller.CancelOrder(order);

            OnOrderChanged(new OrderChangedEventArgs { OrderNumber = order.OrderNumber });
        }

        /// <summary>
        /// Unlike the single-order methods, this raises no `OrderChanged` event.
        /// </summary>
        public void CancelAllOrders(IAccount account)
        {
            if (account.IsSimulation) ConnectionManager.Controller.SimulateCancelAllOrders(account);
            else ConnectionManager.Controller.CancelAllOrders(account);
        }
        
        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            // Every time-in-force value is accepted for any account.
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

        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            // The null-conditional operator yields null instead of throwing when
            // `First.TradingManager` is null.
            return First.TradingManager?.Accounts;
        }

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
            // With no subscribers the null-conditional invoke does nothing; the same holds for the
            // other `On...` raisers here.
            NewOrder?.Invoke(this, args);
        }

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
            // Follows the same null rule as `GetAccounts`, and passes this feed to the manager.
            return First.TradingManager?.GetOpenedPositions(this);
        }

        public void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback)
        {
        }

        public void OnPositionChanged(DatafeedPositionEventArgs args)
        {
            // Logging runs before the event, so a null `Position` or `Instrument` throws here and
            // subscribers never see the change. Quantity and price are formatted with
            // `Const.DefaultFormatDateValue`.
            GetApiLog().Trace("{0}", $"Instrument: {args.Position.Instrument.Symbol};Instrument_Id={args.Position.Instrument.Id};Size={args.Position.Quantity.ToString(Const.DefaultFormatDateValue)};Direction={args.Position.Type};AverPrice={args.Position.Price.ToString(Const.DefaultFormatDateValue)};");
            PositionChanged?.Invoke(this, args);
        }

        #endregion
    }
}
