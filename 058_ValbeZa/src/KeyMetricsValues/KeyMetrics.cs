/*
 * Reads market_cap as a nullable decimal, which stays null when the value is absent or JSON null.
 */
using Newtonsoft.Json;

namespace KeyMetricsValues
{
	internal sealed class KeyMetrics
	{
		private decimal? marketCap;

		[JsonProperty("market_cap")]
		public decimal? MarketCap
		{
			get
			{
				return this.marketCap;
			}
			set
			{
				this.marketCap = value;
			}
		}
	}
}
