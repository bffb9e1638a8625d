using System;
using System.ComponentModel;
using System.Linq;
using ValbeZa.Helper.PriceDisplayStyles;

namespace ValbeZa.API
{
    public class ValuesDisplayStyleConverter : PriceDisplayStyleConverter
    {
        /// <summary>
        /// Handles the GetStandardValuesSupported event of the ValuesDisplayStyleConverter control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns><c>true</c> if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)" /> should be called to find a common set of values the object supports; otherwise, <c>false</c>.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // True makes the grid show a drop-down list of display styles for this property.
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type" /> that represents the type you want to convert from.</param>
        /// <returns>
        /// <see langword="true" /> if this converter can perform the conversion; otherwise, <see langword="false" />.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Reports that a value of any source type can be converted, so the grid passes every
            // typed value on to conversion and does not filter it here.
            return true;
        }
    }
}
