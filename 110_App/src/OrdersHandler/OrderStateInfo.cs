/*
 * Holds an order state paired with the kind of source it came from; the constructor sets both
 * fields, which are readonly afterward.
 */
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace OrdersHandler
{
    internal partial class OrderStateInfo

    {

        public readonly TradingOrderState OrderState;
        public readonly OrderStateInfo.SourceKind Source;
        public OrderStateInfo(TradingOrderState  orderState, OrderStateInfo.SourceKind source)
        {

            this.OrderState = orderState;
            this.Source =  source;

        }

    }
}
