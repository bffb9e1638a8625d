/*
 * Holds two enum converters that hide one value from standard-value drop-downs such as a
 * PropertyGrid's: NtbVariableType.None and DatafeedHistoryPeriodicity.Custom. Converting those
 * values to and from text still goes through the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValbeZa.Plugins.TypeConverters;

namespace ValbeZa.Plugins.TimeFrames
{
	public class NtbVariableTypeTypeConverter : EnumTypeConverter
	{
		public NtbVariableTypeTypeConverter(Type type) : base(type)
		{
			
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The base collection is copied into a list, since StandardValuesCollection cannot be
			// edited in place. Remove matches the boxed enum value by value equality.
			var list = base.GetStandardValues(context).Cast<object>().ToList();
			list.Remove(NtbVariableType.None);
			return new StandardValuesCollection(list);
		}
	}

    public class DatafeedHistoryPeriodicityConverter : EnumConverter
    {
        public DatafeedHistoryPeriodicityConverter(Type type)
            : base(type)
        {
            // Unlike the other converter, this one rejects any type but its own enum, so removing
            // Custom always targets the right type.
            if (type != typeof(DatafeedHistoryPeriodicity))
                throw new ArgumentException("Type must ValbeZa.Plugins.DatafeedHistoryPeriodicity");

        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var list = base.GetStandardValues(context).Cast<object>().ToList();
            list.Remove(DatafeedHistoryPeriodicity.Custom);
            return new StandardValuesCollection(list);
        }
    }
}
