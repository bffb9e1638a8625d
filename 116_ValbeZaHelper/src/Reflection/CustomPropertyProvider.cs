/*
 * Wraps an arbitrary object and exposes it to System.ComponentModel through ICustomTypeDescriptor,
 * leaving every descriptor query to subclasses. The wrapped object is fixed at construction and
 * exposed read-only. Subclasses call OnPropertyValueChanged after a value changes, so subscribers
 * learn which property it was. Equality follows the wrapped object rather than the wrapper.
 */
using System;
using System.ComponentModel;
using ValbeZa.CommonResources;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Reflection
{
    /// <summary>
	/// Provides dynamic properties.
    /// </summary>
    public abstract class CustomPropertyProvider : ICustomTypeDescriptor
    {
        /// <summary>
        /// Set once in the constructor, and Equals compares providers by this value. Protected
        /// internal lets subclasses and this assembly read it.
        /// </summary>
        protected internal readonly object InnerObj;
        private EventHandler<EventArgs<PropertyDescriptor>> propertyValueChanged;

        protected CustomPropertyProvider(object obj)
        {
            InnerObj = obj;
        }

        public object RawObject
        {
            get
            {
                return InnerObj;
            }
        }

        public event EventHandler<EventArgs<PropertyDescriptor>> PropertyValueChanged
        {
            add
            {
                propertyValueChanged += value;
            }
            remove
            {
                propertyValueChanged -= value;
            }
        }

        /// <summary>
        /// Sends this provider as sender and the given descriptor as payload. With no subscribers,
        /// the null-conditional call does nothing.
        /// </summary>
        public virtual void OnPropertyValueChanged(PropertyDescriptor property)
        {
            propertyValueChanged?.Invoke(this, new EventArgs<PropertyDescriptor>(property));
        }

        // ICustomTypeDescriptor -------------------------------------------------

        public abstract System.ComponentModel.AttributeCollection GetAttributes();
        public abstract string GetClassName();
        public abstract string GetComponentName();
        public abstract TypeConverter GetConverter();
        public abstract EventDescriptor GetDefaultEvent();
        public abstract PropertyDescriptor GetDefaultProperty();
        public abstract object GetEditor(Type editorBaseType);
        public abstract EventDescriptorCollection GetEvents();
        public abstract EventDescriptorCollection GetEvents(Attribute[] attributes);
        public abstract PropertyDescriptorCollection GetProperties();
        public abstract PropertyDescriptorCollection GetProperties(Attribute[] attributes);
        public abstract object GetPropertyOwner(PropertyDescriptor pd);

        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Object.Equals counts two null wrapped objects as equal. The subclass is not compared, so
        /// different providers over one object are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is CustomPropertyProvider other && Equals(InnerObj, other.InnerObj);
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }
}
