using System.Collections.Generic;

namespace ValbeZa.EODScreener
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// The values joined by commas, as the screener takes a list of symbols.
        /// </summary>
        public static string Join(this IEnumerable<string> values)
        {
            return string.Join(",", values);
        }
    }
}
