/*
 * Holds an order's action and trade details for JSON. The action is serialized under "action"
 * through StringCamelCaseEnumConverter, and the trade object is serialized under "trade".
 */
using System;
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;

namespace App.Orders
{
    internal class OrderRequest
    {
        #region Properties
        [JsonProperty("action")]
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public OrderAction Action
        {
            get => _action;
            set { }
        }

        [JsonProperty("trade")]
        public TradeInfo Trade
        {
            get => _trade;
            set => _trade = value;
        }
        #endregion
        private OrderAction _action;
        private TradeInfo _trade;
    }
}
