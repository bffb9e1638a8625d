using ValbeZa.Plugins;
using System.Security.Cryptography;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core
{
    /// <summary>
    /// Cache entries are looked up by name and may be checked against an optional expiry.
    /// </summary>
    sealed class PermanentCache : IPermanentCache, IInitable
    {
        private readonly ICore core;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PermanentCache(ICore core)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCacheFolder()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsExists(string cacheName, CacheExpiry expiry = null)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCacheExists(string cacheName, CacheExpiry expiry)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string NameToFileName(string name)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCacheFileExists(string cacheName, CacheExpiry expiry)
        {
            return true;
        }

        /// <summary>
        /// With throwIfNotValid false, a missing or expired entry yields null instead of an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream Get(string cacheName, CacheExpiry expiry = null, bool throwIfNotValid = false)
        {
            // Callers own the returned stream and must dispose it.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAsString(string cacheName, CacheExpiry expiry, bool throwIfNotValid)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<string> GetAsStringAsync(string cacheName, CacheExpiry expiry, bool throwIfNotValid)
        {
            return null;
        }

        /// <summary>
        /// Set takes a stream while SetAsync takes text, so both forms of content can be stored
        /// under the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(string cacheName, Stream stream)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task SetAsync(string cacheName, string content)
        {

        }
    }
}
