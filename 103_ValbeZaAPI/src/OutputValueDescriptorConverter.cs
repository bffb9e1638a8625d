/*
 * Type converter that keeps a descriptor array and an external flag as state and tells property
 * grids it offers standard values. CanConvertFrom, CanConvertTo and GetStandardValuesSupported
 * return true for any input. ConvertFrom, ConvertTo and GetStandardValues return null. ShowDefault
 * always reads true, and the nested DescriptorMatcher accepts every descriptor.
 */
namespace ValbeZa.API
{
    using ValbeZa.Plugins;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    
    public class OutputValueDescriptorConverter : TypeConverter
    {
        private OutputValueDescriptor[] _descriptors = null;
        private bool _hasExternal = false;

        /// <summary>
        /// Gets or sets a value indicating whether [show default].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show default]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowDefault
        {
            // Returns true regardless of the value passed to the setter.
            get
            {
                return true;
            }
            set
            {
            }
        }

        public OutputValueDescriptorConverter()
        {
        }
        
        public OutputValueDescriptorConverter(OutputValueDescriptor[] descriptors)
        {
        }
        
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // True for every source type, so callers may pass any value to ConvertFrom.
            return true;
        }
        
        /// <summary>
        /// True for every destination type, including types other than string.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return null;
        }
        
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return null;
        }
        
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // True makes property grids call GetStandardValues to fill a drop-down list.
            return true;
        }
        
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }
        
        private void GetDescriptors(ITypeDescriptorContext context)
        {
        }
        
        /// <summary>
        /// Holds a comparison string in a public field; Matches has the shape of a Predicate of
        /// OutputValueDescriptor and so can be passed to list search methods.
        /// </summary>
        private sealed class DescriptorMatcher
        {
            public string strCurrent;
            
            internal bool Matches(OutputValueDescriptor d)
            {
                return true;
            }
        }
    }
}
