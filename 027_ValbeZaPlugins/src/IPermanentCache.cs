using System.IO;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Permanent cache service
    /// </summary>
    /// <remarks>
    /// Intended to cache large objects; i.e., implements a database for caching.
    /// NOT thread-safe object.
    /// </remarks>
    public interface IPermanentCache
    {
        /// <summary>
        /// checks whether cache is exists.
        /// </summary>
        /// <param name="cacheName">unique cache name</param>
        /// <param name="expiry">expiration settings of whole cache or of specified object (if performed with exists)</param>
        bool IsExists(string cacheName, CacheExpiry expiry = null);

        /// <summary>
        /// gets specified cache.
        /// </summary>
        /// <param name="cacheName">unique cache name</param>
        /// <param name="expiry">expiration settings of whole cache or of specified object (if performed with exists)</param>
        /// <param name="throwIfNotValid">if TRUE throws an exception in case specified cache is not valid; if FALSE then NULL returns</param>
        /// <returns>cache object (as stream) or NULL value if expired</returns>
        Stream Get(string cacheName, CacheExpiry expiry = null, bool throwIfNotValid = false);

        /// <summary>
        /// gets specified cache as string.
        /// </summary>
        /// <param name="cacheName">unique cache name</param>
        /// <param name="expiry">expiration settings of whole cache or of specified object (if performed with exists)</param>
        /// <param name="throwIfNotValid">if TRUE throws an exception in case specified cache is not valid; if FALSE then NULL returns</param>
        /// <returns>cache object (as string) or NULL value if expired</returns>
        string GetAsString(string cacheName, CacheExpiry expiry, bool throwIfNotValid = false);

        /// <summary>
        /// gets specified cache as string.
        /// </summary>
        /// <param name="cacheName">unique cache name</param>
        /// <param name="expiry">expiration settings of whole cache or of specified object (if performed with exists)</param>
        /// <param name="throwIfNotValid">if TRUE throws an exception in case specified cache is not valid; if FALSE then NULL returns</param>
        /// <returns>cache object (as string) or NULL value if expired</returns>
        Task<string> GetAsStringAsync(string cacheName, CacheExpiry expiry = null, bool throwIfNotValid = false);

        /// <summary>
        /// applies cache with specified name.
        /// </summary>
        /// <param name="cacheName">unique cache name</param>
        /// <param name="stream">cache contents as stream</param>
        void Set(string cacheName, Stream stream);

        /// <summary>
        /// applies cache with specified name (asynchronous version).
        /// </summary>
        /// <param name="cacheName">unique cache name</param>
        /// <param name="content">cache contents as string</param>
        Task SetAsync(string cacheName, string content);
    }
}
