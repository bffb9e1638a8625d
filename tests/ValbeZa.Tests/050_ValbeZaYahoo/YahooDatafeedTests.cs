using System;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Yahoo;
using Xunit;

namespace ValbeZa.Tests.Yahoo
{
    public class YahooDatafeedTests
    {
        /// <summary>
        /// The core creates the Yahoo datafeed manager; connected through the realtime manager to the
        /// stand-in on 127.0.0.1 (its "Host" parameter), the feed loads the daily bars of the CSV file
        /// for the requested days.
        /// </summary>
        [Fact]
        public void LoadsDailyHistoryFromTheStandIn()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-yahoo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "Symbol,Date,Open,High,Low,Close,Volume",
                "ABC,2024-03-04,10,12,9,11,1000",
                "ABC,2024-03-05,11,13,10,12.5,1100",
                "XYZ,2024-03-05,50,51,49,50.5,300",
                "ABC,2024-03-06,12.5,14,12,13,1200",
                "ABC,2024-03-07,13,13.5,11,11.5,900",
            });

            using (var server = new YahooServer.YahooServer(csv))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var yahoo = core.GetPluginById(new Guid("A428ADF0-F55C-47fe-B7D7-2D18F633C42C")) as YahooDatafeedManager;
                Assert.NotNull(yahoo);

                var connection = new AccountConnection
                {
                    ConnectionName = "Yahoo",
                    DatafeedManager = yahoo,
                    DatafeedParameters = new DatafeedConnectParameters { { "Host", server.Address } },
                };
                core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
                var history = (IDatafeedHistory)core.RealtimeManager.GetDatafeed(connection);

                var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
                var request = new DatafeedHistoryRequest(instrument, new TimeFrame(DatafeedHistoryPeriodicity.Day, 1),
                    new DateTime(2024, 3, 5), new DateTime(2024, 3, 6));
                IBarStore loaded = null;
                var done = new ManualResetEventSlim();
                history.AsyncGetHistory(1, request, (feed, id, r, bars) => { loaded = bars; done.Set(); });

                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(new[] { new DateTime(2024, 3, 5), new DateTime(2024, 3, 6) }, loaded.Select(b => b.Timestamp));
                Assert.Equal(new[] { 12.5, 13 }, loaded.Select(b => b.Close));
                Assert.Equal(14, loaded[1].High);
                Assert.Equal(1200, loaded[1].Volume);
            }
        }

        /// <summary>
        /// Once a quote has come in, a week request gets the server's weeks alone: the quote's day is
        /// added to daily history only, not as a further "week" after the week that holds it.
        /// </summary>
        [Fact]
        public void WeeklyHistoryGetsNoExtraBarForTheQuotesDay()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-yahoo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "ABC,2024-03-04,10,12,9,11,1000", "ABC,2024-03-07,13,13.5,11,11.5,900" });

            using (var server = new YahooServer.YahooServer(csv))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var connection = new AccountConnection
                {
                    ConnectionName = "Yahoo",
                    DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("A428ADF0-F55C-47fe-B7D7-2D18F633C42C")),
                    DatafeedParameters = new DatafeedConnectParameters { { "Host", server.Address } },
                };
                core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
                var feed = core.RealtimeManager.GetDatafeed(connection);
                var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
                var quoted = new ManualResetEventSlim();
                ((IDatafeedLevel1)feed).NewQuote += (s, e) => quoted.Set();
                ((IDatafeedLevel1)feed).Subscribe(instrument);
                Assert.True(quoted.Wait(TimeSpan.FromSeconds(20)));

                var request = new DatafeedHistoryRequest(instrument, new TimeFrame(DatafeedHistoryPeriodicity.Week, 1),
                    new DateTime(2024, 3, 1), new DateTime(2024, 3, 10));
                IBarStore loaded = null;
                var done = new ManualResetEventSlim();
                ((IDatafeedHistory)feed).AsyncGetHistory(3, request, (f, id, r, bars) => { loaded = bars; done.Set(); });

                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(new[] { new DateTime(2024, 3, 4) }, loaded.Select(b => b.Timestamp));
            }
        }

        /// <summary>
        /// A history request the server can't answer (it has stopped) ends with no bars instead of
        /// leaving its caller waiting.
        /// </summary>
        [Fact]
        public void AnswersAFailedHistoryRequestWithNoBars()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-yahoo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "ABC,2024-03-05,11,13,10,12.5,1100" });
            string address;
            using (var server = new YahooServer.YahooServer(csv))
                address = server.Address;

            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var connection = new AccountConnection
            {
                ConnectionName = "Yahoo",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("A428ADF0-F55C-47fe-B7D7-2D18F633C42C")),
                DatafeedParameters = new DatafeedConnectParameters { { "Host", address } },
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            var history = (IDatafeedHistory)core.RealtimeManager.GetDatafeed(connection);

            var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ABC" }, new TimeFrame(DatafeedHistoryPeriodicity.Day, 1),
                new DateTime(2024, 3, 4), new DateTime(2024, 3, 6));
            IBarStore loaded = null;
            var done = new ManualResetEventSlim();
            history.AsyncGetHistory(2, request, (feed, id, r, bars) => { loaded = bars; done.Set(); });

            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            Assert.Empty(loaded);
        }

        /// <summary>
        /// With the Yahoo feed connected to the stand-in, the history manager loads an instrument's
        /// daily bars from it into the history database: they are the CSV file's bars.
        /// </summary>
        [Fact]
        public void HistoryManagerLoadsTheStandInsDailyBars()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-yahoo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "ABC,2024-03-04,10,12,9,11,1000",
                "ABC,2024-03-05,11,13,10,12.5,1100",
                "ABC,2024-03-06,12.5,14,12,13,1200",
            });

            using (var server = new YahooServer.YahooServer(csv))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var connection = new AccountConnection
                {
                    ConnectionName = "Yahoo",
                    DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("A428ADF0-F55C-47fe-B7D7-2D18F633C42C")),
                    DatafeedParameters = new DatafeedConnectParameters { { "Host", server.Address } },
                    IsActiveDataFeedProvider = true,
                };
                core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();

                var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
                var days = core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(instrument, new TimeFrame(DatafeedHistoryPeriodicity.Day, 1),
                    new DateTime(2024, 3, 1), new DateTime(2024, 3, 8))).Result;

                Assert.Equal(new[] { 11, 12.5, 13 }, days.Select(b => b.Close));
                Assert.Equal(new DateTime(2024, 3, 4), days[0].Timestamp);
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(root, "Data"), "Bars ABC*Day*", SearchOption.AllDirectories));
            }
        }
    }
}
