/*
 * Plain data model for a trading position that Newtonsoft.Json reads and writes by property name.
 * Prices, profit and loss, swap and commission are doubles, quantity is an int and volume a long.
 * The plugin converter writes both position-type fields as camel-case strings.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;

using System;

namespace ValbeZa.RalvoZa.Models
{
    public class TradingPositionModel
    {
        public string Instrument { get; set; }
        public double EntryPrice { get; set; }
        /// <summary>
        /// With default settings, Newtonsoft.Json reads and writes these DateTime values as ISO
        /// 8601 text.
        /// </summary>
        public DateTime CreatedDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public double Price { get; set; }
        public string Account { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public PositionType Type { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public PositionType OriginType { get; set; }
        public double OpenProfitLoss { get; set; }
        public int Quantity { get; set; }
        public double Swap { get; set; }
        public double Commission { get; set; }
        public double ExitPrice { get; set; }
        public double AvgExitPrice { get; set; }
        public double ClosedProfitLoss { get; set; }
        public long Volume { get; set; }
        public string ExitReason { get; set; }

        public TradingPositionModel()
        {
        }

        public TradingPositionModel(ITradingPosition position)
        {
        }

        public override string ToString()
        {
            return null;
        }
    }
}
