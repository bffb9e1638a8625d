/*
 * Collects the order setups and price alert setups of one template as XML arrays under the root
 * name OrdersSetup, which the static constructor registers at runtime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Orders
{
    public class OrdersSetup : ICloneable<OrdersSetup>, ICloneable
    {
        [XmlArray] public List<OrderSetup> Orders { get; set; }

        [XmlArray] public List<PriceAlertSetup> PriceAlerts { get; set; }

        /// <summary>
        /// Each order and alert is copied through its own Clone, so the lists are new. The
        /// OrderSetup copies still share their group infos and option strike with the originals. A
        /// null list stays null.
        /// </summary>
        public OrdersSetup Clone()
        {
            return new OrdersSetup
            {
                Orders = Orders?.Select(o => o.Clone()).ToList(),
                PriceAlerts = PriceAlerts?.Select(o => o.Clone()).ToList()
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #region ctr

        static OrdersSetup()
        {
            TypeDescriptor.AddAttributes(typeof(OrdersSetup), new[] {new XmlRootAttribute("OrdersSetup")});
        }

        #endregion
    }
}
