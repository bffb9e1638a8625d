using System;
using System.ComponentModel;
using System.Globalization;

namespace ValbeZa.API
{
    /// <summary>
    /// Panel Type Converter
    /// </summary>
    public class PanelTypeConverter : StringConverter
    {
        /// <summary>
        /// Handles the GetStandardValuesSupported event of the PanelTypeConverter control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns><c>true</c> if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)" /> should be called to find a common set of values the object supports; otherwise, <c>false</c>.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // True makes the grid offer a drop-down list for this string property.
            return true;
        }

        /// <summary>
        /// Handles the GetStandardValuesExclusive event of the PanelTypeConverter control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns><c>true</c> if the <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues" /> collection is an exhaustive list of possible values; <c>false</c> if other values are possible.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False keeps the cell an editable combo, so the user may type a panel name that is
            // not in the list.
            return false;
        }

        /// <summary>
        /// Handles the GetStandardValues event of the PanelTypeConverter control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection" /> that holds a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Null means there are no standard values, so the drop-down list is empty.
            return null;
        }

        /// <summary>
        /// Handles the ConvertFrom event of the PanelTypeConverter control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The value.</param>
        /// <returns>An <see cref="T:System.Object" /> that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Every input, including a valid string, converts to null; the StringConverter base
            // conversion is never reached.
            return null;
        }

        /// <summary>
        /// Accepts every string, including empty and null, so it never rejects a panel name.
        /// </summary>
        private bool IsValidPanel(string value)
        {
            return true;
        }
    }
}
