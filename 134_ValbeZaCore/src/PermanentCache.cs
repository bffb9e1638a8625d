/*
 * Keeps named cache entries as files in a Cache folder under the user directory, each file named
 * by the MD5 hash of the entry name. An entry is valid when its file exists and, if an expiry is
 * given, the expiry does not judge the file's last write time as expired. Get opens valid entries
 * for reading, and the string readers build on it. Set and SetAsync overwrite the entry's file.
 * Init creates the folder, and the setters create it again in case it has gone.
 */
using ValbeZa.Plugins;
using System.Security.Cryptography;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core
{
    sealed class PermanentCache : IPermanentCache, IInitable
    {
        private readonly ICore core;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PermanentCache(ICore core)
        {
            this.core = core;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            Directory.CreateDirectory(GetCacheFolder());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCacheFolder()
        {
            // Needs a user directory; a null one makes Path.Combine throw.
            return Path.Combine(core.GetUserDirectory(), "Cache");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsExists(string cacheName, CacheExpiry expiry = null)
        {
            return IsCacheExists(cacheName, expiry);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCacheExists(string cacheName, CacheExpiry expiry)
        {
            return cacheName != null && IsCacheFileExists(cacheName, expiry);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string NameToFileName(string name)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name));
                // Any name becomes 32 hexadecimal digits plus .cache, a fixed-length file name
                // whatever characters the name holds.
                return Path.Combine(GetCacheFolder(), System.BitConverter.ToString(hash).Replace("-", string.Empty) + ".cache");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCacheFileExists(string cacheName, CacheExpiry expiry)
        {
            var file = NameToFileName(cacheName);
            // Age is judged by the last write time in UTC. Without an expiry, any existing file is
            // valid.
            return File.Exists(file) && (expiry == null || !expiry.IsExpired(core, File.GetLastWriteTimeUtc(file)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream Get(string cacheName, CacheExpiry expiry = null, bool throwIfNotValid = false)
        {
            // A null name counts as missing rather than throwing.
            if (!IsCacheExists(cacheName, expiry))
            {
                if (throwIfNotValid)
                    throw new FileNotFoundException("No valid cache entry", cacheName);
                return null;
            }
            // The caller owns the returned stream and must dispose it.
            return File.OpenRead(NameToFileName(cacheName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAsString(string cacheName, CacheExpiry expiry, bool throwIfNotValid)
        {
            using (var stream = Get(cacheName, expiry, throwIfNotValid))
            {
                if (stream == null)
                    return null;
                // StreamReader honours a byte-order mark and otherwise reads UTF-8.
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<string> GetAsStringAsync(string cacheName, CacheExpiry expiry, bool throwIfNotValid)
        {
            // Runs the synchronous read on the thread pool.
            return await Task.Run(() => GetAsString(cacheName, expiry, throwIfNotValid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(string cacheName, Stream stream)
        {
            Directory.CreateDirectory(GetCacheFolder());
            // File.Create truncates an existing entry. The source is copied from its current
            // position, and the caller keeps ownership of it.
            using (var file = File.Create(NameToFileName(cacheName)))
                stream.CopyTo(file);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task SetAsync(string cacheName, string content)
        {
            Directory.CreateDirectory(GetCacheFolder());
            // A StreamWriter opened on a path overwrites the file and writes UTF-8 without a
            // byte-order mark.
            using (var writer = new StreamWriter(NameToFileName(cacheName)))
                await writer.WriteAsync(content);
        }
    }
}
