using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Dukascopy
{
    /// <summary>The Dukascopy datafeed (created by the core) on the stand-in of its quote server.</summary>
    public class DukascopyDatafeedTests
    {
        private static readonly Guid ManagerId = new Guid("18C22AE2-2B2C-405a-8126-D79A66FFC18D");

        private static ACore Connect(string root, DukascopyServer.DukascopyServer server, string password, out AccountConnection connection)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var panel = ((IDatafeedManager)core.GetPluginById(ManagerId)).CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters
            {
                { "Host", "127.0.0.1" }, { "Port", server.Port.ToString() }, { "User", "trader" }, { "Password", password },
            };
            Assert.True(panel.CheckIsValid());
            connection = new AccountConnection
            {
                ConnectionName = "Dukascopy",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(ManagerId),
                DatafeedParameters = panel.ConnectParameters,
                IsActiveDataFeedProvider = true,
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return core;
        }

        private static string WriteBars(string root)
        {
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "Symbol,Time,Open,High,Low,Close,Volume",
                "EURUSD,2024-03-05 09:30,1.08,1.09,1.07,1.085,600",
                "EURUSD,2024-03-05 09:31,1.085,1.09,1.08,1.0875,500",
            });
            return csv;
        }

        [Fact]
        public void TicksOfTheQuoteServerReachALevel1Subscriber()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-dukascopy-" + Guid.NewGuid().ToString("N"));
            using (var server = new DukascopyServer.DukascopyServer(WriteBars(root), "trader", "secret"))
            {
                var core = Connect(root, server, "secret", out var connection);
                Assert.True(connection.IsConnectedAsDatafeed);
                var quotes = new ConcurrentQueue<Level1Quote>();
                core.RealtimeManager.SubscribeLevel1(new Instrument(core) { Symbol = "EUR/USD", Name = "EUR/USD" }, quotes.Enqueue);

                var deadline = DateTime.Now.AddSeconds(20);
                while (!quotes.Any(q => q.BidPrice == 1.0875) && DateTime.Now < deadline)
                    Thread.Sleep(100);
                Assert.Equal(1.085, quotes.First().BidPrice);
                Assert.Equal(1.0875, quotes.First(q => q.BidPrice == 1.0875).AskPrice);
                Assert.Equal(new DateTime(2024, 3, 5, 9, 31, 0), quotes.First(q => q.BidPrice == 1.0875).Timestamp.ToUniversalTime());
            }
        }

        [Fact]
        public void ARefusedLoginLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-dukascopy-" + Guid.NewGuid().ToString("N"));
            using (var server = new DukascopyServer.DukascopyServer(WriteBars(root), "trader", "secret"))
            {
                var since = DateTime.Now.AddSeconds(-1);
                var core = Connect(root, server, "wrong", out var connection);
                Assert.False(connection.IsConnectedAsDatafeed);
                var errors = core.Log.GetMessages(since, DateTime.Now.AddSeconds(1), new[] { InfoLogLevel.Error }).Select(m => m.Message);
                Assert.Contains("Dukascopy login of trader at 127.0.0.1:" + server.Port + " failed: invalid user or password", errors);
            }
        }
    }
}
