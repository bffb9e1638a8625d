/*
 * Pairs a trading order with its details in two public, settable fields.
 */
using ValbeZa.Plugins;

namespace OrderTracking
{
	internal sealed class OrderContext
	{
		public ITradingOrder Order;
		public OrderDetails Details;
	}
}
