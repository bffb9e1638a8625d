/*
 * Pairs an instrument id with a nested key_metrics object read into KeyMetrics. KeyMetrics stays
 * null when that object is absent, so check it before reading MarketCap.
 */
using KeyMetricsValues;
using Newtonsoft.Json;

namespace KeyMetricsData
{
	internal sealed class KeyMetricsEntry
	{
		private int instrumentId;

		private KeyMetrics keyMetrics;

		[JsonProperty("instrument_id")]
		public int InstrumentId
		{
			get
			{
				return this.instrumentId;
			}
			set
			{
				this.instrumentId = value;
			}
		}

		[JsonProperty("key_metrics")]
		public KeyMetrics KeyMetrics
		{
			get
			{
				return this.keyMetrics;
			}
			set
			{
				this.keyMetrics = value;
			}
		}
	}
}
