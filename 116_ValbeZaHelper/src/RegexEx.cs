using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Регулярные выражения как литералы.
    /// </summary>
    public static class RegexEx
    {
        /// <summary>
        /// Преобразовать литерал-itex в RegEx-объект.
        /// </summary>
        /// <param name="pattern">
        /// Литерал в формате строки "/regtxt/[options]" (regtxt является RegEx выражением) или RegEx выражение.
        /// </param>
        /// <returns>
        /// Regex-объект
        /// </returns>
        public static Regex AsCompiledRegex(this string pattern)
        {
            // A null pattern gives the shared match-everything regex instead of building a new
            // one.
            if (pattern == null)
            {
                return s_PrefixPattern;
            }

            return pattern.AsRegex(RegexOptions.Compiled);
        }

        /// <summary>
        /// Преобразовать литерал-itex в RegEx-объект.
        /// </summary>
        /// <param name="pattern">
        /// Литерал в формате строки "/regtxt/[options]" (regtxt является RegEx выражением) или RegEx выражение.
        /// </param>
        /// <param name="defaultOptions">
        /// RegEx параметры (используемые для не-литеральных строк))
        /// </param>
        /// <returns>
        /// Regex-объект
        /// </returns>
        public static Regex AsRegex(this string pattern, RegexOptions defaultOptions = RegexOptions.None)
        {
            if (pattern == null)
            {
                // A null pattern matches everything.
                pattern = ".*";
            }

            pattern = pattern.Trim();

            // A literal needs a slash at each end with at least one character between, followed
            // only by i, m or c flags, e.g. "/ab+/i".
            var match = s_RegexPattern.Match(pattern);

            if (match.Success)
            {
                // For a literal only the Compiled bit of the defaults carries over; other default
                // options are dropped.
                var options = defaultOptions & RegexOptions.Compiled;

                foreach (var option in match.Groups["p"].Captures.Cast<Capture>().Select(c => c.Value[0]))
                {
                    if (option == 'i')
                    {
                        options |= RegexOptions.IgnoreCase;
                    }
                    else if (option == 'm')
                    {
                        options |= RegexOptions.Multiline;
                    }
                    else
                    {
                        // Only c can reach this branch, since the pattern admits no other flag.
                        options |= RegexOptions.Compiled;
                    }
                }

                return new Regex(match.Groups["b"].Value, options);
            }

            // Anything not in literal form, including an empty string after trimming, is used as
            // the pattern itself.
            return new Regex(pattern, defaultOptions);
        }

        /// <summary>
        /// Конвертировать шаблон в формат понятный для JavaScript.
        /// </summary>
        /// <param name="pattern">
        /// исходный regexp
        /// </param>
        /// <returns>
        /// regexp, понятный для JavaScript
        /// </returns>
        public static string BuildJsStyledRegex(this string pattern, RegexOptions options = RegexOptions.None)
        {
            if (pattern == null)
            {
                return null;
            }

            // Finds character classes not preceded by a backslash, and lone unescaped dollar
            // signs; the 100 ms timeout throws on patterns that take longer.
            var matches = Regex.Matches(pattern, @"(?<!\\)\[(?:[^]\\]|\\.)*\]|(?<!\\)\$", RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(100));

            var builder = new StringBuilder(pattern);

            // Walks backwards so each replacement, longer than the one character it removes,
            // leaves the indexes of earlier matches valid.
            for (int i = matches.Count - 1; i >= 0; --i)
            {
                var match_ = matches[i];

                // A dollar inside a character class is a literal and is kept; with Multiline the
                // dollar already means end of line and is kept as well.
                if (match_.Value[0] != '[' && (options & RegexOptions.Multiline) == 0)
                {
                    // Rewrites the end anchor to also allow one trailing newline before the end,
                    // e.g. "a$" becomes "a(?=\n?$)".
                    builder.Replace("$", @"(?=\n?$)", match_.Index, 1);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// The b group is greedy, so the last slash before the flags closes the body.
        /// </summary>
        private static readonly Regex s_RegexPattern = new Regex(@"^/(?<b>.+)/(?<p>[imc])*$", RegexOptions.Multiline | RegexOptions.Compiled);

        private static readonly Regex s_PrefixPattern = new Regex(".*", RegexOptions.Compiled);
    }
}
