using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace ValbeZa.Core.DNS
{
    internal partial class ValbeZaDnsResolver
    {
        /// <summary>
        /// The "DnsResolverDisable" setting of the program's configuration turns the resolver off.
        /// </summary>
        private static bool DisableSetting
        {
            get { return string.Equals(System.Configuration.ConfigurationManager.AppSettings["DnsResolverDisable"], "true", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// The fixed mappings, "host=address" entries separated by commas in the "DnsMappings" setting
        /// of the program's configuration (which points runs and tests at this machine).
        /// </summary>
        private static string[] ReadMappings()
        {
            return (System.Configuration.ConfigurationManager.AppSettings["DnsMappings"] ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(m => m.Trim())
                .Where(m => m.IndexOf('=') > 0)
                .ToArray();
        }

        /// <summary>
        /// The addresses IPv4 first, in their order.
        /// </summary>
        private static IEnumerable<IPAddress> IPv4First(IPAddress[] addresses)
        {
            return (addresses ?? new IPAddress[0]).OrderBy(a => a.AddressFamily == AddressFamily.InterNetwork ? 0 : 1);
        }
    }

    /// <summary>
    /// One resolved host of the cache.
    /// </summary>
    internal sealed class ValbeZaDnsCacheEntry
    {
        public DateTime ResolvedUtc { get; set; }

        public IPHostEntry HostEntry { get; set; }
    }

    /// <summary>
    /// The addresses of the hosts the core talks to, resolved in the background.
    /// </summary>
    internal sealed class ValbeZaDnsCache
    {
        private readonly ConcurrentDictionary<string, ValbeZaDnsCacheEntry[]> _entries =
            new ConcurrentDictionary<string, ValbeZaDnsCacheEntry[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Action _filled;
        private Task _processing = Task.FromResult(0);

        public ValbeZaDnsCache(Action filled)
        {
            _filled = filled;
        }

        /// <summary>
        /// The entries of host; null when it isn't resolved.
        /// </summary>
        public ValbeZaDnsCacheEntry[] this[string host]
        {
            get
            {
                ValbeZaDnsCacheEntry[] entries;
                return _entries.TryGetValue(host, out entries) ? entries : null;
            }
        }

        public int Count
        {
            get { return _entries.Count; }
        }

        /// <summary>
        /// Resolves the hosts in the background; a host that can't be resolved stays out.
        /// </summary>
        public void Fill(IEnumerable<string> hosts)
        {
            var list = hosts.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            _processing = Task.WhenAll(list.Select(ResolveAsync)).ContinueWith(t => _filled?.Invoke());
        }

        public void Refresh(string host)
        {
            _processing = ResolveAsync(host);
        }

        public void Clear()
        {
            _entries.Clear();
        }

        public Task WaitProcessingReadyAsync()
        {
            return _processing;
        }

        private async Task ResolveAsync(string host)
        {
            try
            {
                var entry = await Dns.GetHostEntryAsync(host).ConfigureAwait(false);
                _entries[host] = new[] { new ValbeZaDnsCacheEntry { ResolvedUtc = DateTime.UtcNow, HostEntry = entry } };
            }
            catch (SocketException)
            {
            }
        }
    }
}
