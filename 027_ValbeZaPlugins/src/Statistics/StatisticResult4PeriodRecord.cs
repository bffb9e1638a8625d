/*
 * Holds one period's trade statistics for JSON exchange through Newtonsoft.Json. Each serialized
 * property has an explicit JsonProperty name equal to its C# name, so renaming a property leaves
 * its JSON key unchanged. The linked summary object is left out of both serialization and
 * deserialization by JsonIgnore.
 */
using ValbeZa.Plugins.Values;
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ValbeZa.Plugins.Statistics
{
    public class StatisticResult4PeriodRecord
    {
        /// <summary>
        /// The summary of the period's trades.
        /// </summary>
        [JsonIgnore]
        public StatisticResultSummary WHNXlP58lY { get; set; }

        /// <summary>
        /// Newtonsoft.Json writes and reads this DateTime in its default ISO 8601 form unless the
        /// serializer settings say otherwise.
        /// </summary>
        [JsonProperty("Period")]
        public DateTime Period { get; set; }

        [JsonProperty("TotalNetProfitAllTrades")]
        public DoubleType TotalNetProfitAllTrades { get; set; }

        [JsonProperty("GrossProfitAllTrades")]
        public DoubleType GrossProfitAllTrades { get; set; }

        /// <summary>
        /// Incoming JSON must use this exact key string, spelling included, for the value to bind
        /// on deserialization.
        /// </summary>
        [JsonProperty("GrossLosAllTrades")]
        public DoubleType GrossLosAllTrades { get; set; }

        [JsonProperty("AvgTradeAllTrades")]
        public DoubleType AvgTradeAllTrades { get; set; }

        [JsonProperty("AvgWinTradeAllTrades")]
        public DoubleType AvgWinTradeAllTrades { get; set; }

        [JsonProperty("AvgLosTradeAllTrades")]
        public DoubleType AvgLosTradeAllTrades { get; set; }

        [JsonProperty("LargestWinTrade4AllTrades")]
        public DoubleType LargestWinTrade4AllTrades { get; set; }

        [JsonProperty("LargestLosTrade4AllTrades")]
        public DoubleType LargestLosTrade4AllTrades { get; set; }

        [JsonProperty("MaeAllTrades")]
        public DoubleType MaeAllTrades { get; set; }

        [JsonProperty("MfeAllTrades")]
        public DoubleType MfeAllTrades { get; set; }

        [JsonProperty("EtdAllTrades")]
        public DoubleType EtdAllTrades { get; set; }

        /// <summary>
        /// Stored as a plain int, unlike the DoubleType statistics around it, so it serializes as a
        /// JSON integer.
        /// </summary>
        [JsonProperty("CountOfTrades4AllTrades")]
        public int CountOfTrades4AllTrades { get; set; }

        [JsonProperty("PercentCountOfTrades4AllTrades")]
        public DoubleType PercentCountOfTrades4AllTrades { get; set; }
    }
}
