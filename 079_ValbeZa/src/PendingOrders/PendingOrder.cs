/*
 * Immutable pair of a trading order and a pending flag, both fixed by the constructor.
 */
using ValbeZa.Plugins;

namespace PendingOrders
{
	internal sealed class PendingOrder
	{
		public readonly bool IsPending;

		public readonly ITradingOrder Order;

		public PendingOrder(bool isPending, ITradingOrder order)
		{
			IsPending = isPending;
			Order = order;
		}
	}
}
