using System;
using System.ComponentModel;

namespace ValbeZa.Helper.Reflection
{
    /// <summary>
    /// Shows an expandable object as one text line in the grid through the base converter.
    /// </summary>
    public class ComplexClassConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context,
                   Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
                System.Globalization.CultureInfo culture,
                object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
