using System;

namespace ValbeZa.Core
{
    /// <summary>
    /// Argument checks.
    /// </summary>
    internal static class Validate
    {
        public static void IsNotNullOrEmpty(string value, string name)
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("A value is required.", name);
        }
    }
}
