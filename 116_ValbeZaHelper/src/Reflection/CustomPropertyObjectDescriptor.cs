using ValbeZa.Base;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker;
using ValbeZa.UserCode;
using System;
using System.ComponentModel;
using ValbeZa.Plugins.TradingManager;
using ValbeZa.Plugins.Orders.ComboStrategy;
using ValbeZa.Plugins.Orders.Leg;
using ValbeZa.Plugins.Orders;
using ValbeZa.Plugins.Orders.ComboStrategy.Leg;

namespace ValbeZa.Helper.Reflection
{
    /// <summary>
    /// Base for property descriptors that expose custom properties by name and attributes.
    /// </summary>
    public abstract class CustomPropertyObjectDescriptor : PropertyDescriptor
    {
        protected CustomPropertyObjectDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        { }
    }
}
