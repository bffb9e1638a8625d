/*
 * Enum converter that derives directly from the framework EnumConverter rather than from
 * EnumTypeConverter.
 */
using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.TimeFrames
{
    public class DatafeedHistoryPeriodicityConverter : EnumConverter
    {
        /// <summary>
        /// The enum type goes straight to EnumConverter, which uses it for its name and value
        /// conversions.
        /// </summary>
        public DatafeedHistoryPeriodicityConverter(Type type)
            : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }
    }
}
