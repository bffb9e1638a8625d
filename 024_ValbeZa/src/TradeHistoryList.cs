/// <summary>
/// Non-sealed ResourceBase specialization over TradeItem with no members of its own.
/// </summary>
internal class TradeHistoryList : ResourceBase<TradeItem>
{
}
