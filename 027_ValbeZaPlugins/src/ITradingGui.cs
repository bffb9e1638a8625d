/*
 * A plugin that returns an order manager copy, optionally filtered per order.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITradingGui : IPlugin
    {
        IOrderManager GetOrderManagerCopy(Func<ITradingOrder, bool> ordersFilter = null);
    }
}
