using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests
{
    /// <summary>
    /// The jobs of a datafeed whose server is a local stand-in answering from a file of bars: each
    /// feed's test class gives its plug-in id and starts its stand-in, naming the connection's
    /// address parameters.
    /// </summary>
    public abstract class StandInFeedTests
    {
        protected abstract Guid ManagerId { get; }

        protected abstract IDisposable StartServer(string csv, out DatafeedConnectParameters parameters);

        /// <summary>
        /// Connects the feed (created by the core) through the realtime manager to the stand-in,
        /// its address given as the connection's.
        /// </summary>
        protected ACore Connect(string root, DatafeedConnectParameters parameters, out AccountConnection connection)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            connection = new AccountConnection
            {
                ConnectionName = "Feed",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(ManagerId),
                DatafeedParameters = parameters,
                IsActiveDataFeedProvider = true,
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return core;
        }

        protected static string WriteBars(string root)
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

        protected static string NewRoot()
        {
            return Path.Combine(Path.GetTempPath(), "valbeza-feed-" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Two-minute bars of a day come from the stand-in's answer, built from the file's minute
        /// rows.
        /// </summary>
        [Fact]
        public void LoadsIntradayHistoryFromTheStandIn()
        {
            var root = NewRoot();
            DatafeedConnectParameters parameters;
            using (StartServer(WriteBars(root), out parameters))
            {
                AccountConnection connection;
                var core = Connect(root, parameters, out connection);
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
        /// A Level 1 subscriber gets the quotes the stand-in sends for the symbol, bar after bar.
        /// </summary>
        [Fact]
        public void QuotesReachALevel1Subscriber()
        {
            var root = NewRoot();
            DatafeedConnectParameters parameters;
            using (StartServer(WriteBars(root), out parameters))
            {
                AccountConnection connection;
                var core = Connect(root, parameters, out connection);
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
        /// With nothing on the server's port the connect fails and the feed stays disconnected.
        /// </summary>
        [Fact]
        public void NoServerLeavesTheFeedDisconnected()
        {
            var root = NewRoot();
            DatafeedConnectParameters parameters;
            using (StartServer(WriteBars(root), out parameters))
            {
            }
            AccountConnection connection = null;
            Assert.Throws<AggregateException>(() => Connect(root, parameters, out connection));
            Assert.False(connection.IsConnectedAsDatafeed);
        }
    }
}
