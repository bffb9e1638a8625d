using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.IQ
{
    public class IQDatafeedTests
    {
        private static readonly Guid IQFeedId = new Guid("8E619B98-0963-464d-AEF6-690113C4F7E6");

        /// <summary>
        /// Writes the bars, starts the stand-in on free ports and connects the IQ feed (created by
        /// the core) to it through the realtime manager, its ports given as the connection's.
        /// </summary>
        private static ACore Connect(string root, int level1Port, int lookupPort, out AccountConnection connection)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            connection = new AccountConnection
            {
                ConnectionName = "IQFeed",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(IQFeedId),
                DatafeedParameters = new DatafeedConnectParameters
                {
                    { "Host", "127.0.0.1" }, { "Level1Port", level1Port.ToString() }, { "LookupPort", lookupPort.ToString() },
                },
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

        /// <summary>
        /// Two-minute bars of a day come from the stand-in's lookup port, built from the file's
        /// minute rows.
        /// </summary>
        [Fact]
        public void LoadsIntradayHistoryFromTheStandIn()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-iq-" + Guid.NewGuid().ToString("N"));
            using (var server = new IQFeedServer.IQFeedServer(WriteBars(root)))
            {
                AccountConnection connection;
                var core = Connect(root, server.Level1Port, server.LookupPort, out connection);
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
        /// A Level 1 subscriber gets the stand-in's Q updates for the watched symbol, bar after bar.
        /// </summary>
        [Fact]
        public void QuotesReachALevel1Subscriber()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-iq-" + Guid.NewGuid().ToString("N"));
            using (var server = new IQFeedServer.IQFeedServer(WriteBars(root)))
            {
                AccountConnection connection;
                var core = Connect(root, server.Level1Port, server.LookupPort, out connection);
                var quotes = new ConcurrentQueue<Level1Quote>();
                core.RealtimeManager.SubscribeLevel1(new Instrument(core) { Symbol = "ABC", Name = "ABC" }, quotes.Enqueue);

                var deadline = DateTime.Now.AddSeconds(20);
                while (quotes.Count < 2 && DateTime.Now < deadline)
                    Thread.Sleep(100);
                Assert.Equal(new[] { 11.5, 12.5 }, quotes.Take(2).Select(q => q.LastPrice));
                Assert.Equal(1100, quotes.Skip(1).First().Volume);
            }
        }

        /// <summary>
        /// With nothing on the client's Level 1 port the connect fails and the feed stays disconnected.
        /// </summary>
        [Fact]
        public void NoClientLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-iq-" + Guid.NewGuid().ToString("N"));
            int level1Port, lookupPort;
            using (var server = new IQFeedServer.IQFeedServer(WriteBars(root)))
            {
                level1Port = server.Level1Port;
                lookupPort = server.LookupPort;
            }
            AccountConnection connection = null;
            Assert.Throws<AggregateException>(() => Connect(root, level1Port, lookupPort, out connection));
            Assert.False(connection.IsConnectedAsDatafeed);
        }
    }
}
