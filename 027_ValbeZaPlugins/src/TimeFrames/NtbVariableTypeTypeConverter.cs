/*
 * Enum converter built on EnumTypeConverter.
 */
using ValbeZa.Plugins.TypeConverters;
using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.TimeFrames
{
    public class NtbVariableTypeTypeConverter : EnumTypeConverter
    {
        /// <summary>
        /// Passing the type to the base constructor means conversions come from EnumTypeConverter's
        /// overrides, not from the framework's enum name mapping.
        /// </summary>
        public NtbVariableTypeTypeConverter(Type type)
            : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }
    }
}
