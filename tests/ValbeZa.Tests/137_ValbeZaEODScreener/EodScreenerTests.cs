using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Core;
using ValbeZa.EODScreener;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.PluginStates;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.EODScreener
{
    /// <summary>
    /// The end-of-day screener window (137) screens through its plug-in and 031's client the rows that the
    /// stand-in computes from the given daily bars, reached through the screener's address setting.
    /// </summary>
    public class EodScreenerTests
    {
        private static void WithScreener(Action<ScreenerManager, CtlEodScreener> test, bool isPro = false, params string[] bars)
        {
            var csv = Path.Combine(Path.GetTempPath(), "valbeza-screener-" + Guid.NewGuid().ToString("N") + ".csv");
            // Closes rising by 1, 2 and 3 a day: the price is +8.6 %, +15.7 % and +21.7 % over the 20 days' average
            // for AAA, BBB and CCC; DDD falls.
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume" }.Concat(bars)
                .Concat(Enumerable.Range(0, bars.Length > 0 ? 0 : 21).SelectMany(day => new[]
                {
                    Bar("AAA", day, 100 + day), Bar("BBB", day, 100 + 2 * day), Bar("CCC", day, 100 + 3 * day), Bar("DDD", day, 200 - day),
                })));
            using (var server = new EodScreenerServer.EodScreenerServer(csv))
            {
                ScreenerManager.Host = server.Address;
                var manager = new ScreenerManager();
                manager.Init(new ACore());
                using (var screener = new CtlEodScreener(null, manager, isPro ? new EndOfDayScreenerWorkspaceItemState { IsPro = true } : null))
                    test(manager, screener);
            }
        }

        private static string Bar(string symbol, int day, double close)
        {
            return string.Join(",", symbol, new DateTime(2024, 3, 1).AddDays(day).ToString("yyyy-MM-dd"), close, close + 1, close - 1, close, 1000);
        }

        /// <summary>
        /// Screens, running the window's messages until the rows are in.
        /// </summary>
        private static void Screen(CtlEodScreener screener)
        {
            Wait(screener.ScreenAsync());
        }

        private static T Wait<T>(Task<T> task)
        {
            var clock = Stopwatch.StartNew();
            while (!task.IsCompleted && clock.Elapsed < TimeSpan.FromSeconds(20))
                Application.DoEvents();
            return task.GetAwaiter().GetResult();
        }

        private static void Wait(Task task)
        {
            Wait(task.ContinueWith(t => { t.GetAwaiter().GetResult(); return 0; }));
        }

        private static string[] Symbols(CtlEodScreener screener)
        {
            return Enumerable.Range(0, screener.Grid.RowCount).Select(i => (string)screener.Grid.GetRowData(i)[0]).ToArray();
        }

        [Fact]
        public void FilterKeepsTheRowsThatMeetIt()
        {
            WithScreener((manager, screener) =>
            {
                screener.Parameters.Parameters.Single(p => p.Id == "sma20").SetValueById("10,25");
                Screen(screener);

                Assert.Equal(new[] { "BBB", "CCC" }, Symbols(screener).OrderBy(s => s));
            });
        }

        /// <summary>
        /// File > Fundamentals Professional: "Performance (2)" Over 2% screens its formula over the one-year and the 4-,
        /// 12-, 26- and 52-week changes: AAA, up 1.8 % on every span, gives 1.8 / 4 * (1 + 4 * 1.8) = 3.69 and passes,
        /// CCC, up 1 %, gives 1.25.
        /// </summary>
        [Fact]
        public void ProPerformanceFilterScreensItsFormula()
        {
            WithScreener((manager, screener) =>
            {
                screener.Parameters.Parameters.Single(p => p.Id == "fpPerf2").SetValueByDisplayName("Over 2%");
                Screen(screener);

                Assert.Equal(new[] { "AAA" }, Symbols(screener));
            }, true, Bar("AAA", -400, 100), Bar("AAA", 0, 101.8), Bar("CCC", -400, 100), Bar("CCC", 0, 101));
        }

        /// <summary>
        /// The Index filter tests the index column.
        /// </summary>
        [Fact]
        public void IndexFilterTestsTheIndex()
        {
            WithScreener((manager, screener) =>
            {
                var index = screener.Parameters.Parameters.Single(p => p.Id == "index");
                index.SetValueById("DJIA");

                Assert.Equal("Index", (string)index.FilterEntry["args"][0]["column"]);
            });
        }

        /// <summary>
        /// A filter's combo box sets its parameter to the value it shows; its first entry clears it.
        /// </summary>
        [Fact]
        public void FilterBoxSetsTheValueItShows()
        {
            WithScreener((manager, screener) =>
            {
                var parameter = screener.Parameters.Parameters.Single(p => p.Id == "dividendY");
                var box = screener.Controls.Find("dividendY", true).OfType<FilterParameterComboBox>().Single();
                box.SelectedIndex = 2;

                Assert.Equal(((ValbeZa.Internal.Eod.AlroniaItem)box.SelectedItem).Id, parameter.GetValueId());
                box.SelectedIndex = 0;
                Assert.True(parameter.IsDefault);
            });
        }

        [Fact]
        public void SavedScreenIsReadBackWithItsFiltersAndColumns()
        {
            WithScreener((manager, screener) =>
            {
                screener.Parameters.Parameters.Single(p => p.Id == "sma20").SetValueById("12,20");
                screener.Parameters.Parameters.Single(p => p.Id == "dividendY").SetValueById("3");
                screener.Symbols = "AAA,CCC";
                var atr = screener.Grid.Columns["Atr14"].HeaderCell.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Atr '14");
                atr.PerformClick();
                Screen(screener);

                var serializer = new XmlSerializer(typeof(GuiEODScreenerState));
                var text = new StringWriter();
                serializer.Serialize(text, screener.GetState());
                var state = (GuiEODScreenerState)serializer.Deserialize(new StringReader(text.ToString()));

                using (var restored = new CtlEodScreener(null, manager, state))
                {
                    Assert.Equal("12,20", restored.Parameters.Parameters.Single(p => p.Id == "sma20").GetValueId());
                    Assert.Equal("3", restored.Parameters.Parameters.Single(p => p.Id == "dividendY").GetValueId());
                    Assert.Equal("AAA,CCC", restored.Symbols);
                    Assert.False(restored.Grid.Columns.Contains("Atr14"));
                    Assert.True(restored.Grid.Columns.Contains("Rsi14"));
                }
            });
        }

        [Fact]
        public void SortingByAColumnOrdersTheRows()
        {
            WithScreener((manager, screener) =>
            {
                Screen(screener);
                screener.Grid.Sort(screener.Grid.Columns["Price"], ListSortDirection.Descending);

                Assert.Equal(new[] { "DDD", "CCC", "BBB", "AAA" }, Symbols(screener));
            });
        }

        /// <summary>
        /// A header click sorts ascending, a second click on it descending.
        /// </summary>
        [Fact]
        public void SecondHeaderClickSortsDescending()
        {
            WithScreener((manager, screener) =>
            {
                Screen(screener);
                var click = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                var price = screener.Grid.Columns["Price"].Index;
                for (var i = 0; i < 2; i++)
                    click.Invoke(screener.Grid, new object[] { new DataGridViewCellMouseEventArgs(price, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });

                Assert.Equal(new[] { "DDD", "CCC", "BBB", "AAA" }, Symbols(screener));
            });
        }

        /// <summary>
        /// The server's numbers have a decimal point: under a comma-decimal locale a price of 12.34 still reads as 12.34.
        /// </summary>
        [Fact]
        public void PricesReadTheSameUnderACommaDecimalLocale()
        {
            var bars = new[] { Bar("AAA", 0, 12.34) };
            var culture = Thread.CurrentThread.CurrentCulture;
            var defaultCulture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
            try
            {
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                WithScreener((manager, screener) =>
                {
                    Screen(screener);

                    Assert.Equal(12.34, screener.Grid.GetRowData(0)[1]);
                }, false, bars);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = defaultCulture;
            }
        }

        [Fact]
        public void ExportWritesTheShownRowsToACsvFile()
        {
            WithScreener((manager, screener) =>
            {
                screener.Symbols = "BBB";
                Screen(screener);
                var path = Path.Combine(Path.GetTempPath(), "valbeza-screen-" + Guid.NewGuid().ToString("N") + ".csv");
                screener.Grid.ToCSV(path);

                var lines = File.ReadAllLines(path);
                Assert.StartsWith("Symbol,Price,Change,", lines[0]);
                Assert.StartsWith("BBB,140", Assert.Single(lines.Skip(1)));
            });
        }

        /// <summary>
        /// The screener's fundamental data loader gives an instrument's recent values of the named columns
        /// from the screener's server: numbers as doubles, text columns as their text.
        /// </summary>
        [Fact]
        public void RecentFundamentalsOfAnInstrumentComeFromTheServer()
        {
            WithScreener((manager, screener) =>
            {
                var instrument = new Instrument(manager.Core) { Symbol = "CCC", Name = "CCC" };
                var values = Wait(manager.GetRecentFundamentalsAsync(instrument, new[] { "Price", "Sma20Percent", "Date" }, CancellationToken.None));

                Assert.Equal(160d, values["Price"]);
                Assert.Equal(21.7, (double)values["Sma20Percent"], 1);
                Assert.Equal("2024-03-21", values["Date"]);
            });
        }
    }
}
