using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ValbeZa.Core;
using ValbeZa.Tests.ValbeZaExe;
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
        /// Two starts, one after the other's exit, against the stand-in: the second posts its own entries and none
        /// that the first posted.
        /// </summary>
        [Fact]
        public void EachEntryIsPostedOnceAcrossStarts()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-logs-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            int firstUploads = 0;
            Exception error = null;
            using (var server = new LogsCollectorServer.LogsCollectorServer())
            {
                Directory.CreateDirectory(Path.Combine(root, "User", "ClientConfiguration"));
                File.WriteAllText(Path.Combine(root, "User", "ClientConfiguration", "ClientConfiguration.xml"),
                    "<configuration version=\"1\"><valbeZa><logsCollector enabled=\"true\" baseUrl=\"" + server.Address + "\" email=\"jane@example.com\"" +
                    " valbeZaVersion=\"1.0\" installationUUID=\"install-1\" workingUUID=\"work-1\" userId=\"7\" /></valbeZa></configuration>");
                Action<int> waitForUploads = count =>
                {
                    var deadline = DateTime.UtcNow.AddSeconds(60);
                    while (server.Uploads.Count <= count && DateTime.UtcNow < deadline)
                        Thread.Sleep(200);
                };
                var thread = new Thread(() =>
                {
                    try
                    {
                        StartTests.Start(args, window => waitForUploads(0));
                        firstUploads = server.Uploads.Count;
                        StartTests.Start(args, window => waitForUploads(firstUploads));
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(3)), "the starts did not finish");

                Assert.Null(error);
                Assert.True(server.Uploads.Count > firstUploads && firstUploads > 0, "uploads: " + firstUploads + ", then " + server.Uploads.Count);
                var entries = server.Uploads.Select(JObject.Parse).SelectMany(u => u["LogEntries"]).Select(e => e.ToString()).ToList();
                Assert.Equal(entries.Count, entries.Distinct().Count());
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
