/// <summary>
/// Sealed ResourceBase specialization over PortfolioItem, adding no members of its own.
/// </summary>
internal sealed class PortfolioStore : ResourceBase<PortfolioItem>
{
}
