using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.HistoryManager
{
    public class HistoryFromYahooTests
    {
        /// <summary>
        /// In the started program, with the Yahoo feed connected to its stand-in, the history manager
        /// loads the daily bars of the stand-in's CSV file into the history database; once the server
        /// is gone, the database still answers.
        /// </summary>
        [Fact]
        public void DailyHistoryFromTheStandInStaysInTheHistoryDatabase()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-history-yahoo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            var monday = new DateTime(2024, 3, 4);
            var days = Enumerable.Range(0, 14).Select(d => monday.AddDays(d)).Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).ToList();
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume" }
                .Concat(days.Select((d, i) => $"ABC,{d:yyyy-MM-dd},{10 + i},{12 + i},{9 + i},{11 + i},{1000 + i}")));

            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            var request = new DatafeedHistoryRequest(instrument, TimeFrame.Day1, monday, days.Last());

            using (var server = new YahooServer.YahooServer(csv))
            {
                var connection = new AccountConnection
                {
                    ConnectionName = "Yahoo",
                    DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("A428ADF0-F55C-47fe-B7D7-2D18F633C42C")),
                    DatafeedParameters = new DatafeedConnectParameters { { "Host", server.Address } },
                };
                core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();

                var task = core.HistoryManager.GetHistoryAsync(request);
                Assert.True(task.Wait(TimeSpan.FromSeconds(30)));
                var loaded = task.Result;
                Assert.Equal(days, loaded.Select(b => b.Timestamp));
                Assert.Equal(days.Select((d, i) => 11.0 + i), loaded.Select(b => b.Close));
            }

            Assert.Single(Directory.GetFiles(Path.Combine(root, "Data"), "Bars ABC_r_Day1_.sqlite3", SearchOption.AllDirectories));
            var fromDatabase = Get(core, request);
            Assert.True(fromDatabase.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(days.Select((d, i) => 11.0 + i), fromDatabase.Result.Select(b => b.Close));
        }

        private static Task<IBarStore> Get(ACore core, DatafeedHistoryRequest request)
        {
            var done = new TaskCompletionSource<IBarStore>();
            core.HistoryManager.AsyncGetHistory(core.HistoryManager.GenerateRequestId(), request, false,
                (feed, id, r, bars) => done.TrySetResult(bars), 0, false);
            return done.Task;
        }
    }
}
