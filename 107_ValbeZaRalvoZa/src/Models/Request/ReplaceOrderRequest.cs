using System;
using ValbeZa.RalvoZa.Impl;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;

namespace ValbeZa.RalvoZa.Models.Request
{
    /// <summary>
    /// Request body for changing an existing order. Enum properties are sent as camel-case strings
    /// through StringCamelCaseEnumConverter, so renaming an enum member changes the wire value.
    /// </summary>
    public class ReplaceOrderRequest : BrokerageServerRequestBase
    {
        /// <summary>
        /// Clients's order name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Total quantity of the order
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// buy or sell
        /// </summary>
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public OrderDirection OrderDirection { get; set; }
        /// <summary>
        /// order type
        /// </summary>
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public OrderType Type { get; set; }
        /// <summary>
        /// Limit price
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// StopMarket/StopLimit
        /// </summary>
        public double StopPrice { get; set; }
        public bool IsManual { get; set; }
        /// <summary>
        /// Time in force of the order
        /// </summary>
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public TimeInForce Tif { get; set; }
        /// <summary>
        /// goodtodate
        /// </summary>
        public DateTime Gtd { get; set; }
        /// <summary>
        /// if the order can be executed out of RTH (regular trading hours)
        /// </summary>
        public bool IsOutOfRTH { get; set; }
        public string TimeFrame { get; set; }
        public string UserTag { get; set; }
        /// <summary>
        /// Nullable, so leaving it null keeps it distinct from an explicit false.
        /// </summary>
        public bool? Activate { get; set; }
        /// <summary>
        /// Null means no take-profit value was given, as opposed to a price of zero.
        /// </summary>
        public double? TakeProfit { get; set; }
        public double? StopLoss { get; set; }

        public ReplaceOrderRequest() { }

        /// <summary>
        /// The body is empty, so the passed order is not copied and every property keeps its
        /// default value.
        /// </summary>
        public ReplaceOrderRequest(ITradingOrder order)
        {
        }

        /// <summary>
        /// Does nothing here; subclasses override it, and SubmitOrderRequest does.
        /// </summary>
        public virtual void Validate() { }
    }
}
