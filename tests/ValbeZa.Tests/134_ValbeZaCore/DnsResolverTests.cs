using System;
using System.IO;
using System.Linq;
using System.Net;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class DnsResolverTests
    {
        /// <summary>
        /// The started core's DNS resolver puts the address the DnsMappings setting names in place of a
        /// mapped host, looks up a host it hasn't cached, and leaves local addresses as they are.
        /// </summary>
        [Fact]
        public void StartedCoreResolvesHostsToAddresses()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-dns-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var resolver = core.Plugins.GetCoreComponents<IValbeZaDnsResolver>().Single();
            resolver.WaitServiceReadyAsync().Wait(TimeSpan.FromSeconds(10));

            Assert.True(resolver.IsDnsServiceAvailable());
            Assert.Equal("http://127.0.0.1:8080/api/v1", resolver.Resolve("http://valbeza-dns.test:8080/api/v1"));
            var own = new Uri(resolver.Resolve("http://" + Dns.GetHostName() + "/x"));
            Assert.Contains(IPAddress.Parse(own.Host), Dns.GetHostAddresses(Dns.GetHostName()));
            Assert.Equal("http://localhost:81/a", resolver.Resolve("http://localhost:81/a"));
        }
    }
}
