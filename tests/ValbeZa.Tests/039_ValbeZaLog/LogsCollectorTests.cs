using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.Log
{
    public class LogsCollectorTests
    {
        /// <summary>
        /// Once the start's licence step has its outcome, the log plug-in's collector reads the log file's
        /// entries of level Info and up and posts them, with the installation's working id and the program's
        /// version, to the client configuration's logsCollector address (the stand-in).
        /// </summary>
        [Fact]
        public void CollectorPostsTheLogEntriesToItsAddress()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-logs-" + Guid.NewGuid().ToString("N"));
            using (var server = new LogsCollectorServer.LogsCollectorServer())
            {
                Directory.CreateDirectory(Path.Combine(root, "User", "ClientConfiguration"));
                File.WriteAllText(Path.Combine(root, "User", "ClientConfiguration", "ClientConfiguration.xml"),
                    "<configuration version=\"1\"><valbeZa><logsCollector enabled=\"true\" baseUrl=\"" + server.Address + "\" email=\"jane@example.com\"" +
                    " valbeZaVersion=\"1.0\" installationUUID=\"install-1\" workingUUID=\"work-1\" userId=\"7\" /></valbeZa></configuration>");
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

                var deadline = DateTime.UtcNow.AddSeconds(60);
                while (server.Uploads.Count == 0 && DateTime.UtcNow < deadline)
                    Thread.Sleep(200);

                var uploads = server.Uploads.Select(JObject.Parse).ToList();
                Assert.NotEmpty(uploads);
                Assert.Equal("work-1", (string)uploads[0]["Uuid"]);
                var entries = uploads.SelectMany(u => u["LogEntries"]).ToList();
                Assert.Contains(entries, e => (string)e["N"] == "ValbeZa.INFO" && ((string)e["M"]).Contains("Validating license"));
                Assert.DoesNotContain(entries, e => (string)e["N"] == "ValbeZa.DEBUG");
            }
        }

        /// <summary>
        /// A flush pass waiting for its next turn when the collector is disposed (the program's exit) ends
        /// quietly: the exit showed its TaskCanceledException as an unexpected error and stayed open.
        /// </summary>
        [Fact]
        public void DisposeEndsAWaitingFlushQuietly()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-logs-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var type = typeof(ValbeZa.Log.LogManager).Assembly.GetType("ValbeZa.Log.LogsCollector");
            var collector = Activator.CreateInstance(type, core);
            var flush = (Task)type.GetMethod("FlushAsync", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(collector, null);
            Thread.Sleep(2000);
            ((IDisposable)collector).Dispose();
            Assert.True(flush.Wait(5000));
        }
    }
}
