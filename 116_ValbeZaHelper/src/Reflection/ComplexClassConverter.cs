using System;
using System.ComponentModel;

namespace ValbeZa.Helper.Reflection
{
    /// <summary>
    /// Shows an expandable object as one text line in the grid; only values of exactly the SMTP
    /// type get their own ToString, and subclasses fall through to the base converter.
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
            if (destinationType == typeof(string) && value != null && value.GetType() == typeof(SYTERIO.Core.SMTP.SMTP))
                return ((SYTERIO.Core.SMTP.SMTP)value).ToString();

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
