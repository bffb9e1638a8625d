namespace ValbeZa.Plugins.TypeConverters
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// Base class for the plugin's enum converters. It passes the enum type to the framework
    /// EnumConverter, and the order converters and NtbVariableTypeTypeConverter derive from it.
    /// </summary>
    public class EnumTypeConverter : System.ComponentModel.EnumConverter
    {
        public EnumTypeConverter(Type type) : base(type)
        {
        }

        /// <summary>
        /// Returns whether this converter can convert an object to the given type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destType">A <see cref="T:System.Type"/> that represents the type you want to convert to.</param>
        /// <returns>Always true.</returns>
        /// <filterpriority>1</filterpriority>
        public override bool CanConvertTo
            (
            System.ComponentModel.ITypeDescriptorContext context, Type destType)
        {
            // Reports every destination type as convertible, whatever the context or type passed
            // in.
            return true;
        }
        
	    public override object ConvertTo
		    (System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
	    {
		    return null;
	    }

		public override bool CanConvertFrom
			(System.ComponentModel.ITypeDescriptorContext context, Type srcType) 
		{
			// Reports every source type as convertible, whatever the context or type passed in.
			return true;
		}

		public override object ConvertFrom
			(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			return null;
		}
    }
}
