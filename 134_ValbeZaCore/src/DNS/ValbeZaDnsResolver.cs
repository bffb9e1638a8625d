/*
 * Rewrites a URL so that its host name is replaced by an IP address, and returns the URL unchanged
 * whenever that is not possible. Resolve checks, in order, the disabled setting, local addresses
 * and static host=address mappings, and then calls TryResolveUrl. TryResolveUrl reads addresses
 * from a ValbeZaDnsCache or, when the cache has nothing, asks Dns directly. Init must run before
 * the cache is used: it stores the core, reads the mappings and fills the cache with the hosts of
 * the core's server locations, and Unload drops the cache again. The mappings array and the cache
 * are shared by all these methods.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core.DNS
{
    #region ValbeZaDnsResolver

    internal partial class ValbeZaDnsResolver : IValbeZaDnsResolver
    {
        private ICore _core;
        private ValbeZaDnsCache _cache;
        private bool _initalized;
        private readonly object _lock = new object();
        /// <summary>
        /// Entries of the form host=address; a host matches when an entry starts with its name
        /// followed by '='.
        /// </summary>
        private string[] _staticFallbacks;

        public bool DisabledByConfig
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DisableSetting; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Resolve(string baseUrl, bool force = false)
        {
            // Empty, disabled or loopback input is handed back untouched, so callers always get a
            // usable string.
            if (DisabledByConfig || string.IsNullOrEmpty(baseUrl) || IsLocalAddress(baseUrl))
                return baseUrl;

            // A static mapping wins over any DNS lookup and skips the cache refresh.
            var mapped = GetMappedAddress(baseUrl);
            if (mapped != null)
                return mapped;

            string host;
            // With force set, the cache entry for the URL's host is refreshed before the lookup
            // below.
            if (force && _cache != null && Uri.TryCreate(baseUrl, UriKind.Absolute, out var uri) && (host = uri.Host) != null)
                _cache.Refresh(host);

            string resolved;
            return TryResolveUrl(baseUrl, out resolved) ? resolved : baseUrl;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDnsServiceAvailable()
        {
            // False before Init, after Unload, and whenever the setting disables the resolver.
            return _initalized && !DisabledByConfig;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task WaitServiceReadyAsync()
        {
            // Without a cache (before Init, after Unload or when disabled) there is nothing to
            // wait for, so the task completes at once.
            if (_cache != null)
            {
                await _cache.WaitProcessingReadyAsync();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryResolveUrl(string url, out string resolvedUrl) {
            if (url == null) { resolvedUrl = url; return false; }

            string host;
            try {
                // Rohstring defensiv vor-kuratieren
                var uriStr = url.Trim().TrimStart(new[] { '/', '\\' }).Replace(" ", "%20");
                // The cleaned string is only used to find the host; the replacement further down
                // is applied to the original url.
                host = new UriBuilder(uriStr).Host;
            } catch {
                resolvedUrl = url; return false;
            }

            // wenn es bereits eine IP ist, bitte so lassen
            IPAddress ip;
            // A literal IP needs no lookup; returning false lets Resolve hand back the original
            // URL.
            if (IPAddress.TryParse(host, out ip)) { resolvedUrl = url; return false; }

            // Null when the cache is missing, for example after Unload, which sends the lookup to
            // the direct path below.
            var entries = _cache?[host];
            if ((entries == null) || (entries.Length == 0)) {
                // Fallback: direkte Auflösung zur Laufzeit, falls Cache/DNS noch nicht bereit ist
                try {
                    var hostEntry = Dns.GetHostEntry(host);
                    if (hostEntry != null && hostEntry.AddressList != null && hostEntry.AddressList.Length > 0) {
                        var addresses = IPv4First(hostEntry.AddressList)
                                .Where(IP =>
                                    IP.AddressFamily == AddressFamily.InterNetwork ||
                                    IP.AddressFamily == AddressFamily.InterNetworkV6)
                                .Select(IP => IP.ToString())
                                .ToArray();
                        if (addresses.Length > 0) {
                            // The direct path always takes the first remaining address and does
                            // not spread requests.
                            var o = addresses[0];
                            var u = new UriBuilder(url) { Host = o };
                            resolvedUrl = u.Uri.ToString().TrimEnd('/');
                            return true;
                        }
                    }
                } catch { }
                resolvedUrl = url; return false;
            }

            var pool = entries.Where(h => h.HostEntry != null)
                              .SelectMany(h => IPv4First(h.HostEntry.AddressList))
                              .Where(IP =>
                                  IP.AddressFamily == AddressFamily.InterNetwork ||
                                  IP.AddressFamily == AddressFamily.InterNetworkV6)
                              .Select(IP => IP.ToString())
                              .Distinct(StringComparer.OrdinalIgnoreCase) // <- robuster gg. Dubletten
                              .ToArray();

            // If no cached entry has an IPv4 or IPv6 address, the URL stays as it is.
            if (pool.Length == 0) { resolvedUrl = url; return false; }

            // bessere Streuung
            var idx = (int)(DateTime.UtcNow.Ticks % pool.Length);
            // The clock picks the address: with three addresses and Ticks of 1000, 1000 % 3 = 1
            // selects pool[1]. Ticks is never negative, so the index stays in range.
            var replHost = pool[idx];

            var builder = new UriBuilder(url) { Host = replHost };
            resolvedUrl = builder.Uri.ToString().TrimEnd('/');
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsHostMapped(string host) {
            // Uses the same prefix test as GetMappedAddress, so once this returns true the First
            // call there finds an entry.
            return _staticFallbacks != null && _staticFallbacks.Any(m => m.StartsWith(host + "=", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Fills the cache with the addresses of the servers the core talks to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Init(ICore core)
        {
            lock (_lock)
            {
                // Stored first so that OnCacheFilled can log through the core.
                _core = core;
                // Mappings are read before the disabled check, because the host filter below calls
                // GetMappedAddress and needs them.
                _staticFallbacks = ReadMappings();
                if (DisabledByConfig)
                    return;

                _cache = new ValbeZaDnsCache(OnCacheFilled);
                // Only hosts of servers that have a location, are not loopback and are not mapped
                // are filled in; locations that are not absolute URIs drop out.
                _cache.Fill(Enum.GetValues(typeof(ValbeZaServerType)).Cast<ValbeZaServerType>()
                    .Select(t => core.GetServerLocation(t))
                    .Where(l => l != null && !IsLocalAddress(l) && GetMappedAddress(l) == null)
                    .Select(l => Uri.TryCreate(l, UriKind.Absolute, out var uri) ? uri.Host : null)
                    .Where(h => h != null));
                _initalized = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Unload()
        {
            // After this, Resolve still works, but every lookup goes through Dns.GetHostEntry
            // because the cache is null.
            lock (_lock)
            {
                _initalized = false;
                _cache = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValbeZaSettings_OnResetDefaultValues(object sender, EventArgs e)
        {
            // Reloads the mappings and empties the cache so that old addresses are not reused.
            _staticFallbacks = ReadMappings();
            _cache?.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCacheFilled()
        {
            // Logs the cache count, or 0 if the cache is already gone.
            _core?.Log?.Info(InfoLogLevel.Info, "DNS", "{0} host(s) resolved", _cache?.Count ?? 0);
        }

        #region DNS mappings

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMappedAddress(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !IsHostMapped(uri.Host))
                return null;

            var address = _staticFallbacks.First(m => m.StartsWith(uri.Host + "=", StringComparison.OrdinalIgnoreCase)).Substring(uri.Host.Length + 1);
            return new UriBuilder(url) { Host = address }.Uri.ToString().TrimEnd('/');
        }


        #endregion

        #region methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsLocalAddress(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                return false;

            IPAddress ip;
            return uri.IsLoopback || (IPAddress.TryParse(uri.Host, out ip) && IPAddress.IsLoopback(ip));
        }

        #endregion
    }

    #endregion
}
