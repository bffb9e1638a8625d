using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Moq;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class DatafeedHelpersTests
    {
        private static Mock<IDatafeed> Datafeed(Guid managerId, ICore core = null)
        {
            var manager = new Mock<IDatafeedManager>();
            manager.SetupGet(m => m.Id).Returns(managerId);
            manager.SetupGet(m => m.Name).Returns("Feed");
            manager.SetupGet(m => m.Core).Returns(core);
            var datafeed = new Mock<IDatafeed>();
            datafeed.SetupGet(d => d.DatafeedManager).Returns(manager.Object);
            datafeed.SetupGet(d => d.Name).Returns("Feed: Paper");
            return datafeed;
        }

        /// <summary>
        /// A datafeed and its manager are told by the manager's id.
        /// </summary>
        [Fact]
        public void RegistryTellsDatafeedsByTheirManagersId()
        {
            var simulation = Datafeed(DatafeedsHelper.SimAccountId).Object;
            var replay = Datafeed(DatafeedsHelper.ReplayEscortId).Object;

            Assert.True(DatafeedsHelper.IsSimulationDatafeed(simulation));
            Assert.True(DatafeedsHelper.IsFakeDatafeedManager(simulation.DatafeedManager));
            Assert.False(DatafeedsHelper.IsRealDatafeedManager(simulation.DatafeedManager));
            Assert.True(DatafeedsHelper.IsReplayDatafeed(replay));
            Assert.True(DatafeedsHelper.IsHttpBasedDatafeed(replay));
            Assert.False(DatafeedsHelper.IsSimulationDatafeed(replay));
        }

        /// <summary>
        /// Each failed connect schedules the next attempt until the attempts of all tiers are spent.
        /// </summary>
        [Fact]
        public void ReconnectionRetriesUntilItsAttemptsAreSpent()
        {
            var datafeed = Datafeed(DatafeedsHelper.SimAccountId, new Mock<ICore>().Object);
            datafeed.SetupGet(d => d.ConnectionStatus).Returns(DatafeedConnectionStatus.Disconnected);
            var connects = 0;
            datafeed.Setup(d => d.Connect(It.IsAny<AlroniaCancellationToken>(), false))
                .Callback(() => Interlocked.Increment(ref connects))
                .Throws(new InvalidOperationException("refused"));
            var reconnection = new DatafeedReconnection(datafeed.Object)
            {
                ReconnectIntervals = new List<ReconnectInterval> { new ReconnectInterval(10, 2), new ReconnectInterval(20, 1) }
            };
            var attempts = 0;
            reconnection.ReconnectAttempt += (s, e) => Interlocked.Increment(ref attempts);

            Assert.True(reconnection.ScheduleReconnect());
            SpinWait.SpinUntil(() => connects == 3, TimeSpan.FromSeconds(10));
            Thread.Sleep(200);

            Assert.Equal(3, connects);
            Assert.Equal(3, attempts);
            Assert.False(reconnection.ScheduleReconnect());
            reconnection.Reset();
            Assert.True(reconnection.ScheduleReconnect());
        }

        /// <summary>
        /// With the API log forced on, the log file gets a header and the traced lines, objects written
        /// out down to the given level.
        /// </summary>
        [Fact]
        public void ApiLogTracesToItsFileWhenForced()
        {
            var logs = Path.Combine(Path.GetTempPath(), "valbeza-apilog-" + Guid.NewGuid().ToString("N"));
            var settings = new Mock<ISettings>();
            settings.SetupGet(s => s.ForceEnableApiLog).Returns(true);
            var core = new Mock<ICore>();
            core.SetupGet(c => c.Settings).Returns(settings.Object);
            core.Setup(c => c.GetLogsDirectory()).Returns(logs);
            try
            {
                var log = new ApiLog(Datafeed(DatafeedsHelper.SimAccountId, core.Object).Object, "api");
                log.Trace("Adding experts for: {0}", "AAPL");
                log.TraceWithDumper("Quote: {0}", new { Symbol = "AAPL", Book = new { Bid = new { Price = 1.5 } } });

                Assert.StartsWith(Path.Combine(logs, "log"), log.LogPath);
                Assert.EndsWith("_Feed__Paper_api.log", log.LogPath);
                var text = File.ReadAllText(log.LogPath);
                Assert.StartsWith("Feed v", text);
                Assert.Contains(": Adding experts for: AAPL", text);
                Assert.Contains(": Quote: {\"Symbol\":\"AAPL\",\"Book\":{\"Bid\":\"...\"}}", text);
            }
            finally
            {
                if (Directory.Exists(logs))
                    Directory.Delete(logs, true);
            }
        }
    }
}
