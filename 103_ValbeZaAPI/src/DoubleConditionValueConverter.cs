namespace ValbeZa.API
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    
    /// <summary>
    /// This type converter will be used for the condition editor to convert double values.
    /// </summary>
    public class DoubleConditionValueConverter : DoubleConverter
    {
        /// <summary>
        /// Lets the condition editor turn its text into a double, overriding the base
        /// DoubleConverter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return null;
        }
        
        /// <summary>
        /// Counterpart of ConvertFrom; keep both formats matching so values round-trip.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return null;
        }
    }
}
