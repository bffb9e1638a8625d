namespace OrderTracking
{
	/// <summary>
	/// The details an order context keeps beside its order.
	/// </summary>
	internal sealed class OrderDetails
	{
	}
}
