using System;
using System.IO;
using System.Threading.Tasks;
using ValbeZa.Core;
using ValbeZa.HistoryManager.TimeFrames;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.HistoryManager
{
    public class HistoryManagerStartTests
    {
        /// <summary>
        /// The core's start creates the history manager and the time-frame factory from
        /// ValbeZa.HistoryManager.dll; with no datafeed connected a history request fails.
        /// </summary>
        [Fact]
        public async Task TheCoreStartsTheHistoryManager()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-history-start-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

            Assert.IsType<ValbeZa.HistoryManager.HistoryManager>(core.HistoryManager);
            Assert.IsType<TimeFrameFactory>(core.TimeFrameFactory);
            Assert.True(Directory.Exists(Path.Combine(root, "Data", "HistoryCache")));

            var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "NONE" }, TimeFrame.Day1, 5);
            await Assert.ThrowsAsync<Exception>(() => core.HistoryManager.GetHistoryAsync(request));
        }
    }
}
