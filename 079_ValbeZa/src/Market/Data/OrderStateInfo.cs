/*
 * Holds an order's identifier, label and state as three settable values. Each property reads and
 * writes only its own backing field, with no validation or change notification.
 */
namespace Market.Data
{
    using ValbeZa.Plugins;

    internal sealed class OrderStateInfo
    {
        private string identifier;
        private string label;
        private OrderState state;

        public string Identifier
        {
            get { return this.identifier; }
            set { this.identifier = value; }
        }

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        public OrderState State
        {
            get { return this.state; }
            set { this.state = value; }
        }
    }
}
