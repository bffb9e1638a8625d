/*
 * Holds an order with a filled flag and an attempt counter, all freely settable; the constructor
 * sets only the order, leaving the flag false and the counter zero.
 */
using ValbeZa.Plugins;

namespace OrderTracking
{
    internal sealed class OrderStateTracker
    {
        private ITradingOrder currentOrder;

        private bool isFilled;

        private int attemptCount;

        public OrderStateTracker(ITradingOrder order)
        {
            currentOrder = order;
        }

        public ITradingOrder CurrentOrder
        {
            get { return currentOrder; }
            set { currentOrder = value; }
        }

        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        public int AttemptCount
        {
            get { return attemptCount; }
            set { attemptCount = value; }
        }
    }
}
