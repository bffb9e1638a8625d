/*
 * Price alerts take quotes in market time only (1) or at any time (2).
 */
namespace ValbeZa.Plugins
{
	public enum PriceAlertQuotesProcessMode
	{
		MarketTimeOnly = 1,
		AnyTimeQuote = 2
	}
}
