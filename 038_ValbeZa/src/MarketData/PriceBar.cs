/*
 * Holds one price record with volume, open, high, low, close, open interest and adjusted close,
 * plus two separate timestamps.
 */
using System;


namespace MarketData
{
    internal class PriceBar
    {
        public long Volume { get; set; }
        /// <summary>
        /// This is distinct from datetime below, which Newtonsoft.Json fills from a "time" field.
        /// </summary>
        public DateTime date { get; set; }
        public double price { get; set; }
        public double open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public long OpenInterest { get; set; }
        public double AdjustedClose { get; set; }
        /// <summary>A time-and-sales entry's time (its "time").</summary>
        [Newtonsoft.Json.JsonProperty("time")]
        public DateTime datetime { get; set; }
    }
}
