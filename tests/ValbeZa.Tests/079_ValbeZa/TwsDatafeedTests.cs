using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.IBDatafeed
{
    public class TwsDatafeedTests
    {
        private static readonly Guid IBId = new Guid("3F4D212C-D7CA-4D8B-8411-B6E1F16F6623");

        /// <summary>
        /// Connects the Interactive Brokers feed (created by the core) through the realtime manager
        /// to the gateway stand-in, its port given as the connection's.
        /// </summary>
        private static ACore Connect(string root, int port, out AccountConnection connection)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            connection = new AccountConnection
            {
                ConnectionName = "Interactive Brokers",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(IBId),
                DatafeedParameters = new DatafeedConnectParameters { { "Host", "127.0.0.1" }, { "Port", port.ToString() }, { "ClientId", "3" } },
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
                "ABC,2024-03-05 09:30,11,12,10,11.5,600",
                "ABC,2024-03-05 09:31,11.5,13,11,12.5,500",
                "ABC,2024-03-05 09:32,12.5,12.8,12.1,12.2,300",
                "ABC,2024-03-06 09:30,12.5,14,12,13,1200",
            });
            return csv;
        }

        private static string NewRoot()
        {
            return Path.Combine(Path.GetTempPath(), "valbeza-ib-" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Two-minute bars of a day come through the API socket from the gateway stand-in, built
        /// from the file's minute rows.
        /// </summary>
        [Fact]
        public void LoadsIntradayHistoryThroughTheGateway()
        {
            var root = NewRoot();
            using (var server = new IBGatewayServer.IBGatewayServer(WriteBars(root)))
            {
                AccountConnection connection;
                var core = Connect(root, server.Port, out connection);
                Assert.True(connection.IsConnectedAsDatafeed);
                var history = (IDatafeedHistory)core.RealtimeManager.GetDatafeed(connection);

                var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ABC", Name = "ABC" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Minute, 2), new DateTime(2024, 3, 5), new DateTime(2024, 3, 5, 23, 59, 0));
                IBarStore loaded = null;
                var done = new ManualResetEventSlim();
                history.AsyncGetHistory(7, request, (feed, id, r, bars) => { loaded = bars; done.Set(); });

                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(new[] { new DateTime(2024, 3, 5, 9, 30, 0), new DateTime(2024, 3, 5, 9, 32, 0) }, loaded.Select(b => b.Timestamp));
                Assert.Equal(new[] { 12.5, 12.2 }, loaded.Select(b => b.Close));
                Assert.Equal(13, loaded[0].High);
                Assert.Equal(1100, loaded[0].Volume);
            }
        }

        /// <summary>
        /// A Level 1 subscriber gets the market-data ticks the gateway sends for the symbol, bar
        /// after bar.
        /// </summary>
        [Fact]
        public void QuotesReachALevel1Subscriber()
        {
            var root = NewRoot();
            using (var server = new IBGatewayServer.IBGatewayServer(WriteBars(root)))
            {
                AccountConnection connection;
                var core = Connect(root, server.Port, out connection);
                var quotes = new ConcurrentQueue<Level1Quote>();
                core.RealtimeManager.SubscribeLevel1(new Instrument(core) { Symbol = "ABC", Name = "ABC" }, quotes.Enqueue);

                var deadline = DateTime.Now.AddSeconds(20);
                while (quotes.Count(q => q.LastPrice == 12.5) == 0 && DateTime.Now < deadline)
                    Thread.Sleep(100);
                var last = quotes.First(q => q.LastPrice == 12.5);
                Assert.Equal(1100, last.Volume);
                Assert.Equal(11.5, quotes.First().BidPrice);
            }
        }

        /// <summary>
        /// With nothing on the API port the connect fails and the feed stays disconnected.
        /// </summary>
        [Fact]
        public void NoGatewayLeavesTheFeedDisconnected()
        {
            var root = NewRoot();
            int port;
            using (var server = new IBGatewayServer.IBGatewayServer(WriteBars(root)))
                port = server.Port;
            AccountConnection connection = null;
            Assert.Throws<AggregateException>(() => Connect(root, port, out connection));
            Assert.False(connection.IsConnectedAsDatafeed);
        }
    }
}
