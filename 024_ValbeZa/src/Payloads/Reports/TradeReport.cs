/*
 * Deserialisation target for a report on one account: the account id, a version number, the
 * covered period and its trade entries.
 */
using TradeEntries;
using Payloads.Reports;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using FLmXHQRLjAk3u0eDRLg;

namespace Payloads.Reports
{
    internal sealed class TradeReport
    {
        [JsonProperty("account_id")]
        public long AccountId { get; set; }

        [JsonProperty("version")]
        public long Version { get; set; }

        [JsonProperty("period")]
        public DateRange Period { get; set; }

        /// <summary>
        /// There is no initializer, so this stays null when the JSON has no "trades" field.
        /// </summary>
        [JsonProperty("trades")]
        public List<TradeEntry> Trades { get; set; }
    }
}
