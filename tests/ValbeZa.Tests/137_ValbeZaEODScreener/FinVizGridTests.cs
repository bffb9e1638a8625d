using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.EODScreener;
using ValbeZa.EODScreener.FV;
using ValbeZa.EODScreener.FV.Columns;
using ValbeZa.EODScreener.FV.DataProcessing;
using Xunit;

namespace ValbeZa.Tests.EODScreener
{
    /// <summary>
    /// The FinViz screener window's grid: each cell is its column's value parsed from the export's text, so the
    /// technical columns hold numbers (sorted and formatted as numbers) and No. the row's place.
    /// </summary>
    public class FinVizGridTests
    {
        [Fact]
        public void ScreenShowsTheTechnicalColumnsAsNumbers()
        {
            var csv = Path.Combine(Path.GetTempPath(), "valbeza-fvgrid-" + Guid.NewGuid().ToString("N") + ".csv");
            // AAA: last close 12 and an open of 10 on the last day, so +20 % from open.
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume", "AAA,2024-03-01,10,10,10,10,1000", "AAA,2024-03-02,10,12,10,12,1000" });
            try
            {
                using (var server = new EodScreenerServer.EodScreenerServer(csv))
                {
                    RequestBuilder.Host = server.Address;
                    var manager = new ScreenerManager();
                    manager.Init(new ACore());
                    using (var screener = new CtlFinVizScreener(null, manager))
                    {
                        screener.Columns.Copy(ReportColumns.AvailableColumns.Where(c => c is RcNo || c is RcTicker || c is RcFromOpen).OrderBy(c => c.Index));
                        typeof(CtlFinVizScreener).GetMethod("BuildColumns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screener, null);
                        var task = screener.ScreenAsync();
                        var clock = Stopwatch.StartNew();
                        while (!task.IsCompleted && clock.Elapsed < TimeSpan.FromSeconds(20))
                            Application.DoEvents();
                        task.GetAwaiter().GetResult();

                        var row = screener.Grid.Rows[0];
                        Assert.Equal(1, row.Cells[0].Value);
                        Assert.Equal("AAA", row.Cells[1].Value);
                        Assert.Equal(20.0, (double)row.Cells[2].Value, 6);
                    }
                }
            }
            finally
            {
                File.Delete(csv);
            }
        }
    }
}
