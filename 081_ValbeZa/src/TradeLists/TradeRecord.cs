namespace wT5G3RmrTbQ8vDufeGi
{
	/// <summary>
	/// One entry of a trade list.
	/// </summary>
	internal sealed class TradeRecord
	{
	}
}
