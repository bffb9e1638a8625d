using System;
using System.ComponentModel;
using System.Globalization;

namespace ValbeZa.DOM
{
    /// <summary>
    /// Shows and parses the DOM's updates per second in the property grid: a whole number of at least one.
    /// </summary>
    public class DOMSettingsUpdatesRatePerSecondConverter : Int32Converter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return Math.Max(1, (int)base.ConvertFrom(context, culture, value));
        }
    }
}
