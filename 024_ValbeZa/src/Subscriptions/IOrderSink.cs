using oBaw3JYQkUAFjuODUm2;

namespace Subscriptions
{
    internal interface IOrderSink
    {
        /// <summary>
        /// The timestamp arrives as a raw long; its unit is not fixed by this interface.
        /// </summary>
        void NotifyTimestamp(long timestamp);
        void NotifyOrder(trPQRwY85BE3qlxT5Aw order);
        void NotifyOrderUpdate(trPQRwY85BE3qlxT5Aw order);
    }
}
