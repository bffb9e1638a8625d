using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValbeZa.Tradier;

namespace DatafeedEvents
{
    /// <summary>
    /// One X-Ratelimit-* header's value, read for a limit class.
    /// </summary>
    internal sealed class RateLimitHeader
    {
        public LimitType LimitType;
        public int Available;
        public int Allotted;
        public long Expiry;
    }

    internal static class RateLimitHeaders
    {
        /// <summary>The header's first value as a number; 0 when it has none.</summary>
        public static RateLimitHeader GetRateLimit(this IEnumerable<string> values, LimitType limitType = LimitType.Standard)
        {
            int value;
            int.TryParse(values.FirstOrDefault(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return new RateLimitHeader { LimitType = limitType, Available = value, Allotted = value };
        }
    }
}
