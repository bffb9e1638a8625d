using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class ConfigurationTests
    {
        private static ACore StartWithCache(string root, string cachedXml)
        {
            var cacheDirectory = Path.Combine(root, "User", "ClientConfiguration");
            Directory.CreateDirectory(cacheDirectory);
            File.WriteAllText(Path.Combine(cacheDirectory, "ClientConfiguration.xml"), cachedXml);
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            return core;
        }

        /// <summary>
        /// Without the main service (the licence stand-in refuses the login) the core's configuration
        /// manager reads the cached client configuration; an outside service's address is the one of
        /// its newest version, versions compared as numbers.
        /// </summary>
        [Fact]
        public void CachedConfigurationServesTheNewestServiceVersion()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-config-" + Guid.NewGuid().ToString("N"));
            var core = StartWithCache(root,
                "<configuration version=\"7\"><externalServices>" +
                "<service name=\"eodscreener\" version=\"1.9\" url=\"http://127.0.0.1:1/v19\" />" +
                "<service name=\"eodscreener\" version=\"1.10\" url=\"http://127.0.0.1:1/v110\" />" +
                "</externalServices></configuration>");

            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (core.ConfigurationManager.GetConfiguration() == null && DateTime.UtcNow < deadline)
                Thread.Sleep(100);

            Assert.Equal(7, core.ConfigurationManager.GetConfiguration().Version);
            Assert.Equal("http://127.0.0.1:1/v110", core.ConfigurationManager.GetExternalServiceLocationAsync("EodScreener").Result);
            Assert.Equal("http://127.0.0.1:1/v19", core.ConfigurationManager.GetExternalServiceLocationAsync("eodscreener", "1.9").Result);
            var error = Assert.Throws<AggregateException>(() => core.ConfigurationManager.GetExternalServiceLocationAsync("news").Result);
            Assert.IsType<KeyNotFoundException>(error.InnerException);
        }

        /// <summary>
        /// A cache file cut short is not taken: the configuration stays missing and the
        /// cache is cleared so that it doesn't fail again at the next start.
        /// </summary>
        [Fact]
        public void BrokenCacheIsClearedAndNotTaken()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-config-" + Guid.NewGuid().ToString("N"));
            var core = StartWithCache(root, "<configuration version=\"7\"><externalServices>");
            var file = Path.Combine(root, "User", "ClientConfiguration", "ClientConfiguration.xml");

            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (File.Exists(file) && DateTime.UtcNow < deadline)
                Thread.Sleep(100);

            Assert.False(File.Exists(file));
            Assert.Null(core.ConfigurationManager.GetConfiguration());
        }
    }
}
