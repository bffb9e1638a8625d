using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class WebResourcesTests
    {
        /// <summary>
        /// A web resource is downloaded once into the permanent cache; while it is fresh the cache
        /// serves it, and once expired with the server gone the cached copy is served still. Another
        /// query on the same path is a resource of its own.
        /// </summary>
        [Fact]
        public void ResourceIsServedFromTheCache()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-web-" + Guid.NewGuid().ToString("N"));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var requests = 0;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        Interlocked.Increment(ref requests);
                        var body = Encoding.UTF8.GetBytes(context.Request.Url.Query == "?symbol=GBPUSD" ? "GBPUSD;1.3" : "EURUSD;1.1");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true };
            server.Start();

            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var uri = new Uri("http://127.0.0.1:" + port + "/data/quotes.csv");
            Func<Uri, CacheExpiry, string> readUri = (address, expiry) =>
            {
                using (var reader = new StreamReader(core.WebResources.GetResource(address, expiry)))
                    return reader.ReadToEnd();
            };
            Func<CacheExpiry, string> read = expiry => readUri(uri, expiry);

            Assert.Equal("EURUSD;1.1", read(new CacheExpiryInTimeSpan(TimeSpan.FromHours(1))));
            Assert.Equal("EURUSD;1.1", read(new CacheExpiryInTimeSpan(TimeSpan.FromHours(1))));
            Assert.Equal(1, requests);
            Assert.Equal("GBPUSD;1.3", readUri(new Uri(uri + "?symbol=GBPUSD"), new CacheExpiryInTimeSpan(TimeSpan.FromHours(1))));
            Assert.Equal(2, requests);

            listener.Stop();
            Assert.Equal("EURUSD;1.1", read(new CacheExpiryInTimeSpan(TimeSpan.Zero)));
            Assert.Equal(2, requests);
        }
    }
}
