namespace Xby84Ym0XAggY8jX05T
{
	/// <summary>
	/// The details an order context keeps beside its order.
	/// </summary>
	internal sealed class OrderDetails
	{
	}
}
