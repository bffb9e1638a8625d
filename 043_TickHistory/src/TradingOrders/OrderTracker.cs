/*
 * Stores a name, a trading order and its state for one tracked order behind plain get and set
 * method pairs, with no checks on the values.
 */
using ValbeZa.Plugins;

namespace TradingOrders
{
    internal partial class OrderTracker
    {
        /// <summary>
        /// Each field keeps its type's default until its setter is called.
        /// </summary>
        private string name;
        private ITradingOrder order;
        private OrderState state;

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        public ITradingOrder GetOrder()
        {
            return this.order;
        }

        public void SetOrder(ITradingOrder value)
        {
            this.order = value;
        }

        public OrderState GetState()
        {
            return this.state;
        }

        public void SetState(OrderState value)
        {
            this.state = value;
        }
    }
}
