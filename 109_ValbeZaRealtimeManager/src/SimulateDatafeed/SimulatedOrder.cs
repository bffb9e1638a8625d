using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.SimulateDatafeed
{
    /// <summary>
    /// A working order of the simulation account with the prices it was last placed or replaced at.
    /// </summary>
    internal sealed class SimulatedOrder
    {
        public readonly ITradingOrder Order;
        public double LimitPrice;
        public double StopPrice;
        public bool StopTriggered;

        public SimulatedOrder(ITradingOrder order)
        {
            Order = order;
            LimitPrice = order.Price;
            StopPrice = order.StopPrice;
        }
    }
}
