/*
 * Ties the orders and price alerts of a setup into one group by their integer ids. OrderSetup uses
 * it for its OCO, if-done and ORO groups, and it is stored as XML or JSON.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.Orders
{
    public class OrdersSetupGroupInfo : ICloneable<OrdersSetupGroupInfo>, ICloneable
    {
        [JsonProperty("groupId")]
        [XmlAttribute("GroupId")]
        public int Id { get; set; }

        [JsonProperty("orders")]
        [XmlArray("Orders")]
        public List<int> OrdersInGroup { get; set; }

        [JsonProperty("priceAlerts")]
        [XmlArray("PriceAlerts")]
        public List<int> PriceAlertsInGroup { get; set; }

        /// <summary>
        /// The copy shares both id lists with the original, so adding an id through either object
        /// changes both.
        /// </summary>
        public OrdersSetupGroupInfo Clone()
        {
            return new OrdersSetupGroupInfo
            {
                Id = Id,
                OrdersInGroup = OrdersInGroup,
                PriceAlertsInGroup = PriceAlertsInGroup
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
