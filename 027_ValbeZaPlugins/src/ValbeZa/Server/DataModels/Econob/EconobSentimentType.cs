using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Server.DataModels.Econob
{
	/// <summary>
	/// The numbers are fixed, non-contiguous codes. Users see the EnumDisplayName text, not the
	/// member name.
	/// </summary>
	public enum EconobSentimentType : short
	{
	    /* new pattern matching news keywords to sentiment */
		[EnumDisplayName("Business Sentiment")] 
		BusinessSentimentRefined = 446,

	    /* news keywords with sentiment by analyst rating */
		[EnumDisplayName("Analyst Rating")] 
		AnalystRatingPatterns   = 888,

	    /* news keywords with sentiment effects */
		[EnumDisplayName("Trading Event")] 
		TradingEventPatterns    = 890
	}
}
