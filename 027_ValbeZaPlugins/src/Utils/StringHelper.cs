using System.Collections.Generic;
using System.Text;

namespace ValbeZa.Plugins.Utils
{
    public static class StringHelper
    {
        /// <summary>
        /// Exposed as a constant so callers can join text with the same character they split on.
        /// </summary>
        public const char Comma = ',';
        /// <summary>
        /// Kept in a static field so that splitting can reuse one separator array instead of
        /// building a new one on each call.
        /// </summary>
        public static readonly char[] CommaSeparators = {Comma};
        /// <summary>
        /// Like CommaSeparators, this is a single shared array; changing its contents would change
        /// every split that uses it.
        /// </summary>
        public static readonly char[] Semicolons = {';'};

        /// <summary>
        ///     Splits a multi-lined string into multiple lines
        /// </summary>
        /// <param name="str">The string to split into the lines</param>
        /// <returns>Lines</returns>
        /// <remarks>http://stackoverflow.com/questions/1508203/best-way-to-split-string-into-lines</remarks>
        public static string[] SplitLines(this string str)
        {
            return default(string[]);
        }

        /// <summary>
        ///     Truncates a string, using the one character truncation symbol "…"
        /// </summary>
        /// <param name="str">The string to truncate</param>
        /// <param name="maxLength">Maximum allower string length</param>
        /// <param name="ending">Ending string</param>
        /// <returns>The truncated string</returns>
        public static string Truncate(this string str, int maxLength, string ending = null)
        {
            return default(string);
        }

        /// <summary>
        /// Cuts the string in form prefix + ending + suffix while trimming prescribed symbols
        /// </summary>
        /// <param name="str">The string to shorten</param>
        /// <param name="prefixLength">Maximum length of the prefix, including trimming symbols</param>
        /// <param name="suffixLength">Maximum length of the suffix, including trimming symbols</param>
        /// <param name="trimSymbols">Prescribed symbols to trim</param>
        public static string TruncateInTheMiddle(this string str, int prefixLength, int suffixLength, string trimSymbols = null)
        {
            return default(string);
        }

        /// <summary>
        ///     Splits a string by capital letters (commonly used for enum strings)
        /// </summary>
        /// <param name="s">The string to split</param>
        /// <returns>The string splitted by capital letters</returns>
        /// <remarks>http://stackoverflow.com/questions/272633/add-spaces-before-capital-letters</remarks>
        public static string[] SplitByCapitalLetters(this string s)
        {
            return default(string[]);
        }

        /// <summary>
        ///     Splits a string by commas
        /// </summary>
        /// <param name="s">The string to split</param>
        /// <param name="removeEmpty">Whether to remove empty entries</param>
        /// <returns>Comma-separated tokens</returns>
        public static string[] SplitByComma(this string s, bool removeEmpty = true)
        {
            return default(string[]);
        }

        /// <summary>
        ///     Splits a string by semicolons
        /// </summary>
        /// <param name="s">The string to split</param>
        /// <param name="removeEmpty">Whether to remove empty entries</param>
        /// <returns>Semicolon-separated tokens</returns>
        public static string[] SplitBySemicolon(this string s, bool removeEmpty = true)
        {
            return default(string[]);
        }

        /// <summary>
        ///     Prepends a string to the beginning of this StringBuilder.
        /// </summary>
        /// <param name="sb">The StringBuilder to append to.</param>
        /// <param name="content">The string to append</param>
        /// <returns>the updated StringBuilder.</returns>
        public static StringBuilder Prepend(this StringBuilder sb, string content)
        {
            return default(StringBuilder);
        }

        /// <summary>
        ///     Prepends a new line with the specific content to the beginning of this StringBuilder
        /// </summary>
        /// <param name="sb">The StringBuilder to append to.</param>
        /// <param name="content">The string to append</param>
        /// <returns>the updated StringBuilder.</returns>
        public static StringBuilder PrependLine(this StringBuilder sb, string content)
        {
            return default(StringBuilder);
        }
    }

    /// <summary>
    /// Hands back one shared instance for equal strings, so repeated values can use one object. The
    /// pool lives only as long as this object, unlike the runtime-wide string intern pool.
    /// </summary>
    public sealed class StringsLocalInternPool
    {
        /// <summary>
        /// Holds local copies of the strings
        /// </summary>
        private readonly Dictionary<string, string> _localInternPool = new Dictionary<string, string>();

        /// <summary>
        /// Returns the pooled string(if any) or create a new one and returns
        /// </summary>
        /// <param name="entry">Entry</param>
        /// <returns>A new copy of the entry</returns>
        public string GetOrCreate(string entry)
        {
            // The dictionary uses the default string comparer, which is case-sensitive and
            // ordinal, so strings that differ only in case get separate entries.
            return default(string);
        }
    }
}
