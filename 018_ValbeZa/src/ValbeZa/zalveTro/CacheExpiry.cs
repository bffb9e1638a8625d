using System;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// How long a cached shop reply stays valid.
    /// </summary>
    public sealed class CacheExpiry
    {
        public TimeSpan Span { get; set; }

        public CacheExpirySpanType SpanType { get; set; }
    }
}
