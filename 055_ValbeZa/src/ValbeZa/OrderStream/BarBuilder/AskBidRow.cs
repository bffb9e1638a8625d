/*
 * Holds one price level's ask volume, bid volume and trade count; ToString joins them with dashes.
 */
namespace ValbeZa.OrderStream.BarBuilder
{
	public partial class AskBidRow
	{
		public int AskVolume { get; set; }
		public int BidVolume { get; set; }
		public int TradesCount { get; set; }

		public override string ToString()
		{
			return this.AskVolume + " - " + this.BidVolume + " - " + this.TradesCount;
		}
	}
}
