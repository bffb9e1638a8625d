/*
 * Returns what default(T) gives for a runtime Type: null for reference and Nullable types,
 * otherwise a boxed zero value.
 */
using System;

namespace ValbeZa.Helper
{
    public static class TypeExtensions
    {
        public static object GetDefaultValue(this Type type) 
        {
            if (!type.IsValueType || Nullable.GetUnderlyingType(type) != null)
                return null;
            return Activator.CreateInstance(type);
        }
    }
}
