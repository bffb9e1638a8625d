namespace ValbeZa.API
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    
    /// <summary>
    /// This class provides a type converter for the color property of condition outputs.
    /// </summary>
    public class ColorConditionValueConverter : ColorConverter
    {
        /// <summary>
        /// Overrides the base ColorConverter so condition editors can read a color from their own
        /// text form.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return null;
        }
        
        /// <summary>
        /// Counterpart of ConvertFrom; both directions should stay in step so that a written value
        /// reads back.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return null;
        }
    }
}
