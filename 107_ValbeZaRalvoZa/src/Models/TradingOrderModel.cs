/*
 * Describes one order: identity, direction, type, quantities, prices, state, time in force and
 * reject details. Enum properties use the camel-case string converter, so their JSON carries names
 * rather than numbers. Three arrays nest further orders of the same type, so one order can head a
 * tree of linked orders.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;
using System;

namespace ValbeZa.RalvoZa.Models
{
    public class TradingOrderModel
    {
        public string Name { get; set; }
        public string OrderNumber { get; set; }
        public string Instrument { get; set; }
        public string Account { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastChange { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public OrderDirection Direction { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public OrderType Type { get; set; }
        public int Quantity { get; set; }
        public int FilledQuantity { get; set; }
        public double Price { get; set; }
        public double StopPrice { get; set; }
        public double AvgFillPrice { get; set; }
        public double Commission { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public OrderState State { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public TimeInForce Tif { get; set; }
        public DateTime? Gtd { get; set; }
        /// <summary>
        /// Defaults to true, so a new instance, or JSON that omits this field, ends up true, not
        /// false.
        /// </summary>
        public bool IsOutOfRTH { get; set; } = true;
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public OrderRejectReason RejectReason { get; set; }
        public string DatafeedMessage { get; set; }
        public string TimeFrame { get; set; }
        public string UserTag { get; set; }
        /// <summary>
        /// Nullable so that an unset level stays null and is not confused with a price of 0.
        /// </summary>
        public double? TakeProfit { get; set; }
        public double? StopLoss { get; set; }
        /// <summary>
        /// Each array may be null and may nest further linked orders.
        /// </summary>
        public TradingOrderModel[] OcoOrders { get; set; }
        public TradingOrderModel[] OroOrders { get; set; }
        public TradingOrderModel[] IfDoneOrders { get; set; }

        public override string ToString()
        {
            // Interpolation turns a null part into empty text, so a null Name with Instrument "X"
            // gives " X".
            return $"{Name} {Instrument}";
        }
    }
}
