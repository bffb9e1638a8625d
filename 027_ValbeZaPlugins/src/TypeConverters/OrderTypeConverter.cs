namespace ValbeZa.Plugins.TypeConverters
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Property-editor converter for an order type enum. Conversion behaviour comes unchanged from
    /// EnumTypeConverter; this class only adds the standard-values overrides.
    /// </summary>
    public class OrderTypeConverter : EnumTypeConverter
    {
        public OrderTypeConverter(Type type) : base(type)
        {
        }

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this converter setupproperty display supported.
        /// </summary>
        /// <remarks>The method returns true if the object supports a standard set of values that can be picked 
        /// from a list using the specified context.</remarks>
        /// <param name="context">The context.</param>
        /// <returns>
        /// true if should display standard values supported; otherwise, false.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public override bool GetStandardValuesSupported
            (
            System.ComponentModel.ITypeDescriptorContext context)
        {
            // Returning true tells property editors to offer a pick list filled from
            // GetStandardValues for every context.
            return true;
        }

        /// <summary>
        /// Gets the standard values.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>Returns a collection of standard values valid for the given context.</returns>
        /// <filterpriority>1</filterpriority>
        public override StandardValuesCollection GetStandardValues
            (
            System.ComponentModel.ITypeDescriptorContext context)
        {
            // Each value of the enum once: an alias (Live for Direct, StopMarket for Stop) is not listed again.
            return new StandardValuesCollection(Enum.GetValues(EnumType).Cast<object>().Distinct().ToArray());
        }
        #endregion
    }
}
