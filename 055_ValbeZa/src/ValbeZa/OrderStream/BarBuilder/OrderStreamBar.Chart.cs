using System.Collections.Generic;

namespace ValbeZa.OrderStream.BarBuilder
{
	/// <summary>
	/// The bar under the chart-bar names the statistics indicators read: bought volume as Ask,
	/// sold volume as Bid, the last trade's price as Close, and where the chart paints it.
	/// </summary>
	public partial class OrderStreamBar
	{
		public OrderStreamBar Bar => this;

		public long Ask => BuyVolume;
		public long Bid => SellVolume;
		public double Close { get; set; }

		/// <summary>
		/// Left and right pixel of the bar on the chart, set by OrderStreamBarSeries.GetBars(chart).
		/// </summary>
		public float X { get; set; }
		public float EndX { get; set; }

		/// <summary>
		/// The volume levels by price; lock it while reading, as the series adds trades to it.
		/// </summary>
		public Dictionary<double, AskBidRow> Volumes => AskBidRows;

		/// <summary>
		/// Set when, in PriceOnly mode, a bar's delta was seen above zero.
		/// </summary>
		public bool IsDeltaOverHigh { get; set; }
	}

	public partial class AskBidRow
	{
		public double Price { get; set; }
		public int CountAsk => AskVolume;
		public int CountBid => BidVolume;
	}

	public static class AskBidRowExtensions
	{
		public static double GetPrice(this KeyValuePair<double, AskBidRow> row) => row.Key;
	}
}
