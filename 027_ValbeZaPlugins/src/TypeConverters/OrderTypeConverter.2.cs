/*
 * Converter for order type enum properties, based on EnumTypeConverter.
 */
using ValbeZa.Plugins.Attributes;
using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.TypeConverters
{
    public class OrderTypeConverter : EnumTypeConverter
    {
        public OrderTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Returning true tells a property grid that this property offers a list of standard
        /// values, so the grid asks GetStandardValues for them.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }
    }
}
