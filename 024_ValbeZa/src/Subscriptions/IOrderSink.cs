/*
 * Takes timestamps, new orders and order updates through three separate notification methods.
 */
using SinkOrders;

namespace Subscriptions
{
    internal interface IOrderSink
    {
        void NotifyTimestamp(long timestamp);
        void NotifyOrder(SinkOrder order);
        void NotifyOrderUpdate(SinkOrder order);
    }
}
