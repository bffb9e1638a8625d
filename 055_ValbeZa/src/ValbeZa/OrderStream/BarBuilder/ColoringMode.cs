namespace ValbeZa.OrderStream.BarBuilder
{
	/// <summary>
	/// Chooses which side, or combination of ask and bid, drives bar colour.
	/// </summary>
	public enum ColoringMode
	{
		AskBidSum,
		AskBidMax,
		AskOnly,
		BidOnly
	}
}
