namespace OrdersHandler
{
	internal partial class OrderStateInfo
	{
		/// <summary>
		/// Where an order state came from: set here by the user's action, or reported by the broker.
		/// </summary>
		internal enum SourceKind
		{
			Local,
			Broker
		}
	}
}
