/*
 * Wraps an OrdersSetup as a template item, written to XML under the root name OrdersTemplate.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Orders
{
    public class OrdersSetupTemplate : TemplateItem
    {
        public OrdersSetupTemplate()
        {
            // Each new template gets the shared trading properties here, including the one Clone
            // creates.
            TradingProperties.SharedProperties.ReassignProperties(this);
        }

        [XmlElement]
        public OrdersSetup Setup { get; set; }

        public override object Clone()
        {
            // The setup is copied through OrdersSetup.Clone, and a null setup stays null.
            return new OrdersSetupTemplate {Setup = Setup?.Clone()};
        }

        #region ctr

        static OrdersSetupTemplate()
        {
            TypeDescriptor.AddAttributes(typeof(OrdersSetupTemplate), new[] {new XmlRootAttribute("OrdersTemplate")});
        }

        #endregion
    }
}
