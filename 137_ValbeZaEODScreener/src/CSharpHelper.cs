using System;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Small guards for reading values that may be missing.
    /// </summary>
    internal static class CSharpHelper
    {
        /// <summary>
        /// The getter's value, or the type's default when it fails on a missing (null) or unconvertible value.
        /// </summary>
        public static T NullProtectedGetter<T>(Func<T> getter)
        {
            try
            {
                return getter();
            }
            catch (Exception e) when (e is NullReferenceException || e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return default(T);
            }
        }
    }
}
