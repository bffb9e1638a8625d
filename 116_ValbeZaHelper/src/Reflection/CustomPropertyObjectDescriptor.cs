/*
 * Abstract property descriptor base that only forwards the property name and attribute array to
 * PropertyDescriptor, leaving all abstract members to subclasses.
 */
using ValbeZa.Plugins;
using System;
using System.ComponentModel;
using ValbeZa.Plugins.Orders.ComboStrategy;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.Helper.Reflection
{
    public abstract class CustomPropertyObjectDescriptor : PropertyDescriptor
    {
        protected CustomPropertyObjectDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        { }
    }
}
