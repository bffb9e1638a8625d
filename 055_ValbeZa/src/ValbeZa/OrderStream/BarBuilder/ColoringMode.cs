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
		BidOnly,
		// Rows are not coloured (the indicator's default).
		None
	}
}
