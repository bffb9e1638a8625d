/*
 * Pairs an IBApi order with its status and contract, all fixed at construction, and adds mutable
 * limit and stop prices, a time frame and a plugin order state.
 */
using IBApi;
using ValbeZa.Plugins;

namespace OrderSnapshots
{
	internal class OrderSnapshot
	{
		public readonly Order Order;

		public readonly IBApi.OrderState OrderStatus;

		public readonly Contract OrderContract;

		public double LimitPrice;

		public double StopPrice;

		public ITimeFrame TimeFrame;

		/// <summary>
		/// This is ValbeZa.Plugins.OrderState, kept apart from the IBApi.OrderState held in
		/// OrderStatus.
		/// </summary>
		public ValbeZa.Plugins.OrderState State;

		public OrderSnapshot(Order order, IBApi.OrderState orderStatus, Contract contract)
		{
			Order = order;
			OrderStatus = orderStatus;
			OrderContract = contract;
		}
	}
}
