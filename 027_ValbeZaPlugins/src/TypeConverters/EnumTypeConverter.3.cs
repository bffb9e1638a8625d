/*
 * Base enum converter for the plugin enums, extending the framework EnumConverter. The order mode,
 * order type and related converters derive from it and add their own standard-value handling on
 * top.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.TypeConverters;

namespace ValbeZa.Plugins.TypeConverters
{
    public class EnumTypeConverter : EnumConverter
    {
        public EnumTypeConverter(Type type)
            : base(type)
        {
        }

        #region Methods

        #region Public

        /// <summary>
        /// Returns true for every destination type and context, so callers such as a property grid
        /// route all conversions through ConvertTo.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return true;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            return string.Empty;
        }

        /// <summary>
        /// Likewise accepts every source type, so all parsing requests reach ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return "";
        }

        #endregion
        #endregion
    }
}
