/*
 * Holds one closed trade as a flat record mapped to snake_case JSON keys: instrument, direction,
 * entry and exit details, volume, costs, closed profit or loss and account size. Enums are written
 * as strings through converters, and the three free-text fields are left out of the output when
 * null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ValbeZa.Plugins.Json;

namespace Trades
{
    internal sealed class TradeRecord
    {
        [JsonProperty("trade_id")]
        public string TradeId { get; set; }

        [JsonProperty("symbol")]
        public string Symbol { get; set; }

        /// <summary>
        /// Goes through StringCamelCaseEnumConverter from the plugin JSON library rather than being
        /// written as a number.
        /// </summary>
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        [JsonProperty("instrument_type")]
        public ValbeZa.Plugins.InstrumentType InstrumentType { get; set; }

        [JsonProperty("tick_size")]
        public double TickSize { get; set; }

        /// <summary>
        /// StringEnumConverter writes the member name, so renaming a Currencies member changes the
        /// stored JSON.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("currency")]
        public ValbeZa.Plugins.Currencies Currency { get; set; }

        [JsonProperty("direction")]
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public ValbeZa.Plugins.PositionType Direction { get; set; }

        /// <summary>
        /// With Ignore, a null TimeFrame is left out of the written JSON rather than written as
        /// null.
        /// </summary>
        [JsonProperty("time_frame", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string TimeFrame { get; set; }

        /// <summary>
        /// Always written, so an unset value goes out as DateTime.MinValue.
        /// </summary>
        [JsonProperty("entry_time")]
        public DateTime EntryTime { get; set; }

        [JsonProperty("entry_reason", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string EntryReason { get; set; }

        [JsonProperty("entry_price")]
        public double EntryPrice { get; set; }

        [JsonProperty("entry_avg_price")]
        public double EntryAvgPrice { get; set; }

        [JsonProperty("volume")]
        public long Volume { get; set; }

        [JsonProperty("exit_time")]
        public DateTime ExitTime { get; set; }

        [JsonProperty("exit_reason", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ExitReason { get; set; }

        [JsonProperty("exit_price")]
        public double ExitPrice { get; set; }

        [JsonProperty("exit_avg_price")]
        public double ExitAvgPrice { get; set; }

        /// <summary>
        /// The JSON key is "commision" as spelled here, so producers and readers must use that key,
        /// not the property name.
        /// </summary>
        [JsonProperty("commision")]
        public double Commission { get; set; }

        [JsonProperty("swap")]
        public double Swap { get; set; }

        [JsonProperty("closed_profit_loss")]
        public double ClosedProfitLoss { get; set; }

        [JsonProperty("closed_profit_loss_currency")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ValbeZa.Plugins.Currencies ClosedProfitLossCurrency { get; set; }

        [JsonProperty("exit_account_size")]
        public double ExitAccountSize { get; set; }
    }
}
