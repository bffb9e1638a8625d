/*
 * Exposes a reflected property of a wrapped object through the component-model PropertyDescriptor
 * API. Reads and writes go to PropertyObject.Property on PropertyObject.Object and ignore the
 * component argument. Description, category, display name and read-only state come from the
 * CustomPropertyObject, and each completed set notifies the provider.
 */
using System;
using System.ComponentModel;

namespace ValbeZa.Helper.Reflection
{
    public class CustomPropertyObjectDescriptor<T> : CustomPropertyObjectDescriptor
    {
        private readonly CustomPropertyProvider _provider;

        public CustomPropertyObject<T> PropertyObject { get; }

        public override CustomPropertyObject Properties => PropertyObject;

        public CustomPropertyObjectDescriptor(CustomPropertyProvider provider, CustomPropertyObject<T> propertyObject,
            Attribute[] attrs)
            : base(propertyObject.Property.Name, attrs)
        {
            _provider = provider;
            PropertyObject = propertyObject;
        }

        /// <summary>
        /// Reset is not supported, and ResetValue is an empty method to match.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Null because values are read from PropertyObject.Object, not from the component passed
        /// in.
        /// </summary>
        public override Type ComponentType => null;

        public override object GetValue(object component)
        {
            if (PropertyObject.Property == null)
            {
                return null;
            }
            return PropertyObject.Property.GetValue(PropertyObject.Object, null);
        }

        public override string Description => PropertyObject.Description;

        public override string Category => PropertyObject.Category;

        public override string DisplayName => PropertyObject.DisplayName;

        public override bool IsReadOnly => PropertyObject.ReadOnly;

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Values are never reported as needing serialization.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override void SetValue(object component, object value)
        {
            if (PropertyObject.Property == null)
            {
                return;
            }
            // A value not already of the property's type is converted with Converter, the object's
            // own TypeConverter or else the default one for the property type. For example, the
            // string "5" for an int property becomes 5. Without a converter the value is passed on
            // unchanged.
            if (value != null && !PropertyObject.Property.PropertyType.IsInstanceOfType(value))
            {
                TypeConverter converter = Converter;
                if (converter != null)
                {
                    value = converter.ConvertFrom(value);
                }
            }

            PropertyObject.Property.SetValue(PropertyObject.Object, value, null);

            // Runs only after the setter returns, so a setter that throws sends no notification.
            Provider.OnPropertyValueChanged(this);
        }

        public override Type PropertyType => PropertyObject.Property.PropertyType;

        public override TypeConverter Converter => PropertyObject.TypeConverter ?? base.Converter;

        #region Properties

        private CustomPropertyProvider Provider => _provider;

        #endregion
    }
}
