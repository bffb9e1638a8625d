namespace TradeLists
{
	/// <summary>
	/// One entry of a trade list.
	/// </summary>
	internal sealed class TradeRecord
	{
	}
}
