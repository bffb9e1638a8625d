/*
 * Declares the contract a broker feed implements, covering the connection lifecycle, placing,
 * replacing and cancelling orders, listing accounts and open positions, and each instrument's
 * trading limits.
 */
namespace Datafeed
{
    internal interface IBrokerDatafeed
    {
        void Connect(ConnectionParams connectionParams);
        void Disconnect();
        void SubmitOrder(ValbeZa.Plugins.ITradingOrder order);
        void ReplaceOrder(ValbeZa.Plugins.ITradingOrder order);
        void CancelOrder(ValbeZa.Plugins.ITradingOrder order);
        void Initialize();
        /// <summary>
        /// The answer depends on both the account and the time in force, so implementations can
        /// allow different values for different accounts.
        /// </summary>
        bool IsAllowedTimeInForce(ValbeZa.Plugins.IAccount account, ValbeZa.Plugins.TimeInForce timeInForce);
        System.Collections.Generic.IEnumerable<ValbeZa.Plugins.DatafeedAccount> GetAccounts();
        System.Collections.Generic.IList<ValbeZa.Plugins.DatafeedPosition> GetOpenedPositions();
        /// <summary>
        /// Returns nothing, so position results are delivered through the callback.
        /// </summary>
        void GetPositionsUpdate(ValbeZa.Plugins.IAccount account, System.Collections.Generic.IEnumerable<ValbeZa.Plugins.IInstrument> instruments, ValbeZa.Plugins.DatafeedPositionsUpdaterCallback callback);
        int GetMinQuantity(ValbeZa.Plugins.IInstrument instrument);
        double GetTickSize(ValbeZa.Plugins.IInstrument instrument);
    }
}
