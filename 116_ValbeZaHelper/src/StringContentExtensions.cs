using System.Text.RegularExpressions;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Tests and clean-ups of strings read from the system (registry, WMI).
    /// </summary>
    public static class StringContentExtensions
    {
        /// <summary>
        /// The string holds more than white space.
        /// </summary>
        public static bool HasContent(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// A hardware name with its runs of white space made one and its ends trimmed; null stays null.
        /// </summary>
        public static string CleanupFriendlyName(this string value)
        {
            return value == null ? null : Regex.Replace(value, @"\s+", " ").Trim();
        }
    }
}
