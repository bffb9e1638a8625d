/*
 * An abstract PropertyDescriptor base that only passes a name and an attribute array to its base
 * constructor.
 */
using System;
using System.ComponentModel;

namespace ValbeZa.Helper.Reflection
{
    public abstract class CustomPropertyObjectDescriptor : PropertyDescriptor
    {
        protected CustomPropertyObjectDescriptor(string name, Attribute[] attributes)
            : base(name, attributes)
        {
        }
    }
}
