using System;
using System.Reflection;

namespace ValbeZa.Plugins.Attributes
{
    /// <summary>
    /// Reads a string of a Resources class (its static property named by the key).
    /// </summary>
    internal static class LocalizedResource
    {
        public static string GetString(Type resourceType, string key)
        {
            if (resourceType == null || string.IsNullOrEmpty(key))
                return key;
            PropertyInfo property = resourceType.GetProperty(key, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return property?.GetValue(null, null) as string ?? key;
        }
    }
}
