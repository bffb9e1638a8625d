/*
 * Two price formatting choices: Scale (0) and Marker (1).
 */
namespace ValbeZa.API
{
	public enum FormatPriceType
	{
		Scale,
		Marker
	}
}
