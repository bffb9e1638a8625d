/*
 * Four choices of volume bar display; Disparity is the default value.
 */
namespace ValbeZa.OrderStream.BarBuilder
{
	public enum VolumeBarsType
	{
		Disparity,
		AskBidSize,
		AskBidVolume,
		Delta
	}
}
