/*
 * Six statistic kinds; the first, Volume, is the enum's default value.
 */
namespace ValbeZa.OrderStream.Control
{
	public enum StatLevel
	{
		Volume,
		BuyVolume,
		SellVolume,
		Delta,
		DeltaShift,
		AggregatedDelta
	}
}
