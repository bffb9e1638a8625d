/*
 * Lets a property grid show a time frame as text, turn typed text back into a TimeFrame and offer
 * the chart time frames from preferences as a drop-down list.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ValbeZa.Plugins.TimeFrames
{
    public class TimeFrameConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Claims support for every type; conversions not handled below fall to the base
            // converter.
            return true;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture, object value)
        {
            // The text is the one ToString gives: the periodicity, with the bar size folded in.
            var text = value as string;
            return text != null ? new TimeFrame(text) : base.ConvertFrom(context, culture, value);
        }


        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) && value is ITimeFrame
                ? value.ToString()
                : base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // No child properties are returned, so the row does not expand although the class
            // derives from the expandable converter.
            return PropertyDescriptorCollection.Empty;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }


        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Read on each call, so changes to the preference list appear the next time the list
            // opens; typed values outside it stay allowed, since exclusivity is left at its
            // default.
            return new StandardValuesCollection(CoreInstanse.Current.PreferenceManager.ChartTimeFrames.Select(t => t).ToArray());
        }
    }
}
