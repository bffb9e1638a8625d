using System;
using System.Globalization;

namespace ValbeZa.Plugins.Formatters
{
    /// <summary>
    /// The formatters used where no other is given.
    /// </summary>
    public static class Formatter
    {
        /// <summary>
        /// Formats a value as its own text in the current culture; null as an empty text.
        /// </summary>
        public static IFormatter<T> GetDefault<T>()
        {
            return DefaultFormatter<T>.Instance;
        }

        private sealed class DefaultFormatter<T> : IFormatter<T>
        {
            public static readonly DefaultFormatter<T> Instance = new DefaultFormatter<T>();

            public string ToFormattedString(T value)
            {
                var formattable = value as IFormattable;
                if (formattable != null)
                    return formattable.ToString(null, CultureInfo.CurrentCulture);
                return value == null ? string.Empty : value.ToString();
            }
        }
    }
}
