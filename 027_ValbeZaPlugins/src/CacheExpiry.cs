using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The base class for all cache-expiry types.
    /// In the past cache was in fact CSV-file, thus each cached type had a version.
    /// Version was thrown and cache recreated if version of on-disk file didn't match 
    /// version of the type. Now it's changed cache expiry type.
    /// </summary>
    [Serializable]
    [KnownType(typeof(CacheExpiryTimestamp))]
    [KnownType(typeof(CacheExpiryInfinite))]
    [KnownType(typeof(CacheExpiryInDays))]
    [KnownType(typeof(CacheExpiryInTimeSpan))]
    [KnownType(typeof(CacheExpiryNotBefore))]
    public abstract class CacheExpiry
    {
        /// <summary>
        /// Always overriden. Returns <c>true</c> if specified times means expired.
        /// </summary>
        /// <param name="resourceUtcTime">UTC time of the resource</param>
        public abstract bool IsExpired(ICore core, DateTime resourceUtcTime);
    }
}
