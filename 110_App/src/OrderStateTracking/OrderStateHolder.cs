/*
 * Pairs a trading order state with its context in one holder whose two references are fixed once
 * the constructor runs.
 */
namespace OrderStateTracking
{
	internal partial class OrderStateHolder
	{
		public readonly ValbeZa.Plugins.TradingOrderState State;

		public readonly OrderStateHolder.OrderContext Context;

		/// <summary>
		/// The JIT may not inline this constructor into its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OrderStateHolder(ValbeZa.Plugins.TradingOrderState state, OrderStateHolder.OrderContext context)
		{
			State = state;
			Context = context;
		}
	}
}
