using System;
using System.ComponentModel;

namespace ValbeZa.API
{
    /// <summary>
    ///     IndicatorBaseType Converter
    /// </summary>
    public class IndicatorBaseTypeConverter : ExpandableObjectConverter
    {
        /// <summary>
        ///     Handles the GetPropertiesSupported event of the IndicatorBaseType control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        ///     <c>true</c> if <see cref="M:System.ComponentModel.TypeConverter.GetProperties(System.Object)" /> should be
        ///     called to find the properties of this object; otherwise, <c>false</c>.
        /// </returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true tells the grid to call GetProperties and to draw an expand box beside
            // the value.
            return true;
        }

        /// <summary>
        ///     Handles the GetProperties event of the IndicatorBaseType control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <param name="attributes">The attributes.</param>
        /// <returns>
        ///     A <see cref="T:System.ComponentModel.PropertyDescriptorCollection" /> with the properties that are exposed for
        ///     this data type, or null if there are no properties.
        /// </returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value,
            Attribute[] attributes)
        {
            // A null collection means no child rows appear under the expand box, whatever the
            // value holds.
            return null;
        }
    }
}
