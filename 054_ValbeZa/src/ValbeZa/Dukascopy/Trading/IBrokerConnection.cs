/*
 * Contract for a broker session over a TCP message client, covering order submission, replacement
 * and cancellation, state synchronization, and queries for accounts, positions and per-instrument
 * trading limits.
 */
using System.Collections.Generic;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker;

namespace ValbeZa.Dukascopy.Trading
{
    interface IBrokerConnection
    {
        void Connect(DatafeedEvents.TcpMessageClient client);
        void Disconnect();
        void SubmitOrder(ITradingOrder order);
        void ReplaceOrder(ITradingOrder order);
        void CancelOrder(ITradingOrder order);
        void SynchronizeState();
        bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce);
        IEnumerable<DatafeedAccount> GetAccounts();
        IList<DatafeedPosition> GetOpenedPositions();
        /// <summary>
        /// Delivers its result through the callback rather than a return value, unlike the other
        /// queries.
        /// </summary>
        void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback);
        int GetMinQuantity(IInstrument instrument);
        double GetTickSize(IInstrument instrument);
    }
}
