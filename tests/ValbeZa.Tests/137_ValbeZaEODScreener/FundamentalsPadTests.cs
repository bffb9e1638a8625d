using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.EODScreener;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.EODScreener
{
    /// <summary>
    /// The fundamentals pad beside a chart: the core loads its provider, which refuses the pad without an activated
    /// licence; the pad shows its instrument's values from the screener's server (the stand-in, on the given bars).
    /// </summary>
    public class FundamentalsPadTests
    {
        [Fact]
        public void PadShowsTheInstrumentsValues()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-fundamentals-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume" }
                .Concat(Enumerable.Range(0, 3).Select(day => string.Join(",", "CCC", new DateTime(2024, 3, 1).AddDays(day).ToString("yyyy-MM-dd"), 10 + day, 11 + day, 9 + day, 10.5 + day, 1000))));
            using (var server = new EodScreenerServer.EodScreenerServer(csv))
            {
                ScreenerManager.Host = server.Address;
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var provider = core.Plugins.OfType<FundamentalsChartTradingPadProvider>().Single();
                Assert.False(provider.CheckLicense());

                var pad = provider.CreateTradingPad(Guid.NewGuid(), null, null);
                pad.SetParameters(null, new Instrument(core) { Symbol = "CCC", Name = "CCC" }, null);
                var grid = ((Control)pad).Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<DataGridView>().Single();
                var clock = Stopwatch.StartNew();
                while (grid.RowCount == 0 && clock.Elapsed < TimeSpan.FromSeconds(20))
                    Application.DoEvents();

                var values = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[1].Value, r => r.Cells[2].Value);
                Assert.Equal(12.5, values["Close"]);
                Assert.Equal(12d, values["Open"]);
            }
        }
    }
}
