/*
 * An order datafeed that can be given a set of open orders to restore.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface ISimulationDatafeed : IDatafeedOrders
    {
        void RestoreOpenOrders(IEnumerable<ITradingOrder> orders);
    }
}
