namespace ValbeZa.Settings
{
    using System;

    internal static class ConvertExtensions
    {
        /// <summary>
        /// The converted value, or the default of T for a null or empty string.
        /// </summary>
        public static T To<T>(this string value, Func<string, T> convert)
        {
            return string.IsNullOrEmpty(value) ? default(T) : convert(value);
        }

        /// <summary>
        /// The value, or the default of T when there is none.
        /// </summary>
        public static T To<T>(this T? value) where T : struct
        {
            return value ?? default(T);
        }
    }
}
