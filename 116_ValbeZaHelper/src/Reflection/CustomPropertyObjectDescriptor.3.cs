/*
 * Abstract property descriptor that exposes its backing CustomPropertyObject without callers
 * needing the generic type argument.
 */
using System;
using System.ComponentModel;

namespace ValbeZa.Helper.Reflection
{
    public abstract class CustomPropertyObjectDescriptor : PropertyDescriptor
    {
        public abstract CustomPropertyObject Properties { get; }

        protected CustomPropertyObjectDescriptor(string name, Attribute[] attrs) : base(name, attrs)
        {
        }
    }
}
