/*
 * String converter that treats every value as valid and reports standard values support, while
 * GetStandardValues returns null.
 */
namespace ValbeZa.API
{
    using System.ComponentModel;
    
    public sealed class ScanNameTypeConverter : StringConverter
    {
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Returns true even for null or non-string values, so no input is rejected.
            return true;
        }
        
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }
        
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
