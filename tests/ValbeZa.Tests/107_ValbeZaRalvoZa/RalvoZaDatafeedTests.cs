using System;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.RalvoZa
{
    public class RalvoZaDatafeedTests
    {
        private static readonly Guid RalvoZaId = new Guid("B1479032-8931-4228-8F0B-892A89337EC9");

        private static bool WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < deadline)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>
        /// The feed the core creates connects to the stand-in: a Level 1 subscription opens the event stream, the
        /// stand-in gets the symbol, its quote for the symbol reaches the subscriber, and once the stream is gone the
        /// feed reports Disconnected.
        /// </summary>
        private static IDatafeed Connect(string root, RalvoZaServer.RalvoZaServer server, Guid feedId, out ACore core)
        {
            core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var connection = new AccountConnection
            {
                ConnectionName = "RalvoZa",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(feedId),
                DatafeedParameters = new DatafeedConnectParameters { { "Host", server.Address } },
                IsActiveDataFeedProvider = true,
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return core.RealtimeManager.GetDatafeed(connection);
        }

        /// <summary>
        /// A history request reads the stand-in's prices of the symbol through the REST history reader, and its
        /// prices come back as bars of the request's time frame.
        /// </summary>
        [Fact]
        public void HistoryBarsAreBuiltFromTheStandInsPrices()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-ralvoza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "events.txt"), "");
            File.WriteAllLines(Path.Combine(root, "prices.txt"), new[]
            {
                "ABC 2026-01-05T10:00:00 10", "ABC 2026-01-05T10:00:30 12", "XYZ 2026-01-05T10:00:40 50",
                "ABC 2026-01-05T10:00:50 9.5", "ABC 2026-01-05T10:01:10 11"
            });
            using (var server = new RalvoZaServer.RalvoZaServer(Path.Combine(root, "events.txt"), 0, Path.Combine(root, "prices.txt")))
            {
                Connect(root, server, RalvoZaId, out var core);
                var history = core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ABC", Name = "ABC" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Minute, 1), new DateTime(2026, 1, 5, 9, 0, 0), new DateTime(2026, 1, 5, 11, 0, 0)));

                Assert.True(history.Wait(TimeSpan.FromSeconds(20)));
                var bars = history.Result;
                Assert.Equal(new[] { "10:00 10 12 9.5 9.5", "10:01 11 11 11 11" },
                    bars.Select(b => $"{b.Timestamp:HH:mm} {b.Open} {b.High} {b.Low} {b.Close}"));
            }
        }

        /// <summary>
        /// A tick request (a tick backtest's download) reads the stand-in's prices of the symbol through the REST
        /// history reader, and each price of the asked range comes back as a tick.
        /// </summary>
        [Fact]
        public void TicksAreTheStandInsPricesOfTheRange()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-ralvoza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "events.txt"), "");
            File.WriteAllLines(Path.Combine(root, "prices.txt"), new[]
            {
                "ABC 2026-01-05T09:59:00 8", "ABC 2026-01-05T10:00:00 10", "XYZ 2026-01-05T10:00:40 50",
                "ABC 2026-01-05T10:00:50 9.5", "ABC 2026-01-05T11:30:00 11"
            });
            using (var server = new RalvoZaServer.RalvoZaServer(Path.Combine(root, "events.txt"), 0, Path.Combine(root, "prices.txt")))
            {
                var datafeed = (IDatafeedTicks)Connect(root, server, RalvoZaId, out var core);
                DatafeedTicksData ticks = null;
                datafeed.AsyncGetTicks(7, new Instrument(core) { Symbol = "ABC", Name = "ABC" }, new DateTime(2026, 1, 5, 10, 0, 0),
                    new DateTime(2026, 1, 5, 11, 0, 0), (df, id, t) => ticks = id == 7 ? t : null);

                Assert.True(WaitFor(() => ticks != null));
                Assert.Equal(new[] { "10:00:00 10", "10:00:50 9.5" }, ticks.Select(t => $"{t.Timestamp:HH:mm:ss} {t.Price}"));
            }
        }

        [Fact]
        public void SubscribedInstrumentGetsTheStandInsQuoteAndALostStreamDisconnects()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-ralvoza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var events = Path.Combine(root, "events.txt");
            File.WriteAllLines(events, new[]
            {
                "ABC {\"Status\":\"OK\",\"Quote\":{\"ABC\":{\"bidPrice\":{\"mDoubleValue\":10.5}}}}",
                "ABC {\"Status\":\"OK\",\"TimeAndSale\":{\"ABC\":[{\"price\":{\"mDoubleValue\":10.55},\"size\":{\"mDoubleValue\":300}}]}}",
                "ABC {\"Status\":\"OK\",\"Order\":{\"ABC\":[{\"index\":{\"mDoubleValue\":1},\"price\":{\"mDoubleValue\":10.4},\"size\":{\"mDoubleValue\":7},\"side\":{\"isAsk\":false}}]}}"
            });
            var server = new RalvoZaServer.RalvoZaServer(events);
            var datafeed = (IDatafeedConnection)Connect(root, server, RalvoZaId, out var core);

            Level1Quote quote = null;
            DatafeedTimeSalesInfo trade = null;
            DatafeedLevel2Update order = null;
            var abc = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            core.RealtimeManager.SubscribeLevel1(abc, q => quote = q);
            core.RealtimeManager.SubscribeTimeSales(abc, t => trade = t);
            core.RealtimeManager.SubscribeLevel2(abc, u => order = u);

            Assert.True(WaitFor(() => server.Subscribed("").Contains("ABC")));
            Assert.True(WaitFor(() => quote != null));
            Assert.Equal(10.5, quote.BidPrice);
            Assert.Equal("ABC", quote.Instrument.Symbol);
            Assert.True(WaitFor(() => trade != null && order != null));
            Assert.Equal((10.55, 300), (trade.Price, trade.Size));
            Assert.Equal((10.4, 7, Level2UpdateType.Bid), (order.Price, order.Size, order.Type));
            Assert.Equal(DatafeedConnectionStatus.Connected, datafeed.ConnectionStatus);
            server.Dispose();
            Assert.True(WaitFor(() => datafeed.ConnectionStatus == DatafeedConnectionStatus.Disconnected));
        }
    }
}
