/*
 * Two enum converters that offer no list of standard values to a property grid or editor.
 * NtbVariableTypeTypeConverter inherits its conversions from EnumTypeConverter, while
 * DatafeedHistoryPeriodicityConverter inherits the framework's EnumConverter conversions.
 */
namespace ValbeZa.Plugins.TimeFrames
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using ValbeZa.Plugins.TypeConverters;

	public class NtbVariableTypeTypeConverter : EnumTypeConverter
	{
        public NtbVariableTypeTypeConverter(Type type) : base(type)
        {
        }

        #region Properties

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues
            (System.ComponentModel.ITypeDescriptorContext context)
        {
              // Returning null here, rather than the enum's members, leaves callers with no
              // standard values.
              return null;
        }

        #endregion

    }

	public class DatafeedHistoryPeriodicityConverter : System.ComponentModel.EnumConverter
	{
		public DatafeedHistoryPeriodicityConverter(Type type) : base(type)
		{
		}

		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues
			(System.ComponentModel.ITypeDescriptorContext context)
		{
			return null;
		}
	}
}
