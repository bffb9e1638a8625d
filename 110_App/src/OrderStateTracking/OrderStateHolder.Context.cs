using ValbeZa.Plugins;

namespace OrderStateTracking
{
	internal partial class OrderStateHolder
	{
		/// <summary>
		/// The order a held state belongs to.
		/// </summary>
		internal sealed class OrderContext
		{
			public ITradingOrder Order;
		}
	}
}
