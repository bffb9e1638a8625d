/*
 * Names the two calculation periods a setting can choose: Session or Candle.
 */
namespace ValbeZa.OrderStream.BarBuilder
{
	public enum CalculatePeriod
	{
		Session,
		Candle
	}
}
