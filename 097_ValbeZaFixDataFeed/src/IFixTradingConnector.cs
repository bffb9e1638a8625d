/*
 * Declares what a trading FIX connector must offer: order submission, replacement and
 * cancellation, per-account order quantity limits, and recovery of accounts, orders and positions.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.FixDataFeed
{
    /// <summary>
    /// Interface representing the trading FIX connector.
    /// </summary>
    public interface IFixTradingConnector
    {
        bool IsConnected { get; }

        /// <summary>
        /// Submits the order.
        /// </summary>
        /// <param name="order">Order.</param>
        void SubmitOrder(ITradingOrder order);

        void ReplaceOrder(ITradingOrder order);

        void CancelOrder(ITradingOrder order);

        bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce);

        int GetMinOrderQuantity(IAccount account, IInstrument instrument);

        int GetMaxOrderQuantity(IAccount account, IInstrument instrument);

        IEnumerable<DatafeedAccount> GetAccounts();

        /// <summary>
        /// Takes only a start date and no account, unlike the datafeed's own GetClosedOrders and
        /// GetOpenedOrders.
        /// </summary>
        IList<RecoveredOrder> GetClosedOrders(System.DateTime fromDate);
        IList<RecoveredOrder> GetOpenedOrders();

        IEnumerable<DatafeedPosition> GetOpenedPositions();
        /// <summary>
        /// Returns nothing, so any results can only come back through the callback.
        /// </summary>
        void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback);

        /// <summary>
        /// Connects this instance.
        /// </summary>
        void Connect();
    }
}
