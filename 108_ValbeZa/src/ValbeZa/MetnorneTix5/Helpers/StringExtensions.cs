using System;
using System.Text;
using ValbeZa.MetnorneTix5.Properties;

namespace ValbeZa.MetnorneTix5.Helpers
{
    internal static class StringExtensions
    {
        /// <summary>
        /// The text this part's resources hold under the key; a key they don't hold is shown as it is.
        /// </summary>
        public static string GetLocalized(this string key)
        {
            return Resources.ResourceManager.GetString(key, Resources.Culture) ?? key;
        }

        /// <summary>
        /// The exception's message followed by each inner exception's message, one a line.
        /// </summary>
        public static string FormatWithInner(this Exception exception)
        {
            StringBuilder text = new StringBuilder(exception.Message);
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException) {
                text.AppendLine().Append(inner.Message);
            }
            return text.ToString();
        }
    }
}
