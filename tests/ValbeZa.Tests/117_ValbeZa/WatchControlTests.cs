using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Tests.RealtimeManager;
using ValbeZa.WatchManager;
using Xunit;

namespace ValbeZa.Tests.WatchManager
{
    public class WatchControlTests
    {
        /// <summary>
        /// The core creates the watch manager; a watch list row shows the last price of the realtime
        /// quotes of its instrument, and the change and percent change from the first last price, then
        /// from the day's open once the feed gives the day bar.
        /// </summary>
        [Fact]
        public void RowShowsLastChangeAndPercentFromQuotes()
        {
            ACore core;
            QuotesManager quotes;
            var watch = CreateWatch(out core, out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.01 };
            Assert.True(watch.Subscribe(instrument));

            quotes.Datafeed.Push(instrument, 80, DateTime.Now);
            quotes.Datafeed.Push(instrument, 82, DateTime.Now);

            var row = Grid(watch).Rows[0];
            Assert.Equal("ABC", row.Cells["Symbol"].FormattedValue);
            Assert.Equal("82.00", row.Cells["Last"].Value);
            Assert.Equal("+2.00", row.Cells["Change"].Value);
            Assert.Equal("+2.50 %", row.Cells["ChangePercent"].Value);
            Assert.Equal("81.75", row.Cells["Bid"].Value);

            quotes.Datafeed.Push(new DayOHLCV(instrument, DateTime.Today, 78, 83, 77, 82, 1000));
            Assert.Equal("+4.00", row.Cells["Change"].Value);
            Assert.Equal("+5.13 %", row.Cells["ChangePercent"].Value);
        }

        /// <summary>
        /// Rows are sorted by the column asked for and follow the quotes; the filter shows the rows
        /// whose symbol holds its text; the saved state keeps instruments, sort and filter.
        /// </summary>
        [Fact]
        public void SortsFiltersAndSavesItsState()
        {
            ACore core;
            QuotesManager quotes;
            var watch = CreateWatch(out core, out quotes);
            var symbols = new[] { "AAA", "BBB", "ABX" };
            var instruments = symbols.Select(s => new Instrument(core) { Symbol = s, Name = s, NativeTickSize = 0.01 }).ToArray();
            foreach (var instrument in instruments)
                watch.Subscribe(instrument);
            quotes.Datafeed.Push(instruments[0], 10, DateTime.Now);
            quotes.Datafeed.Push(instruments[1], 30, DateTime.Now);
            quotes.Datafeed.Push(instruments[2], 20, DateTime.Now);

            Assert.True(watch.SortColumn(1, SortOrder.Descending));
            Assert.Equal(new[] { "BBB", "ABX", "AAA" }, watch.Instruments.Select(i => i.Symbol).ToArray());
            quotes.Datafeed.Push(instruments[0], 40, DateTime.Now);
            Assert.Equal(new[] { "AAA", "BBB", "ABX" }, watch.Instruments.Select(i => i.Symbol).ToArray());

            ((Control)watch).Controls.Find("Filter", true).Single().Text = "a";
            Assert.Equal(new[] { "AAA", "ABX" }, watch.Instruments.Select(i => i.Symbol).ToArray());

            var state = (WatchWorkspaceItemState)watch.Save(null);
            Assert.Equal(symbols, state.Symbols);
            Assert.Equal(1, state.SortColumn);
            Assert.Equal(SortOrder.Descending, state.SortOrder);
            Assert.Equal("a", state.Filter);
        }

        /// <summary>
        /// With a re-sort interval, a sorted watch keeps its order when a quote changes it and re-sorts the row once
        /// its value has stood still for the re-sort scheduler's delay.
        /// </summary>
        [Fact]
        public void ResortsAChangedRowAfterTheResortInterval()
        {
            ACore core;
            QuotesManager quotes;
            var watch = CreateWatch(out core, out quotes);
            var instruments = new[] { "AAA", "BBB" }.Select(s => new Instrument(core) { Symbol = s, Name = s, NativeTickSize = 0.01 }).ToArray();
            foreach (var instrument in instruments)
                watch.Subscribe(instrument);
            quotes.Datafeed.Push(instruments[0], 10, DateTime.Now);
            quotes.Datafeed.Push(instruments[1], 20, DateTime.Now);
            Assert.True(watch.SortColumn(1, SortOrder.Descending));
            ((WatchControl)watch).ResortTimeout = TimeSpan.FromSeconds(1);

            var changed = DateTime.Now;
            quotes.Datafeed.Push(instruments[0], 30, DateTime.Now);
            Assert.Equal(new[] { "BBB", "AAA" }, watch.Instruments.Select(i => i.Symbol).ToArray());
            while (watch.Instruments.First().Symbol == "BBB" && DateTime.Now - changed < TimeSpan.FromSeconds(5))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            Assert.Equal(new[] { "AAA", "BBB" }, watch.Instruments.Select(i => i.Symbol).ToArray());
            Assert.True(DateTime.Now - changed >= TimeSpan.FromMilliseconds(1400));
            ((Control)watch).Dispose();
        }

        /// <summary>
        /// The watch's add-column command opens the add-column pop-up; Add puts a column of the typed name
        /// into the watch, sorted as chosen, and closes the pop-up.
        /// </summary>
        [Fact]
        public void AddColumnPopupAddsASortedColumn()
        {
            ACore core;
            QuotesManager quotes;
            var watch = CreateWatch(out core, out quotes);
            watch.Subscribe(new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.01 });
            ((Control)watch).CreateControl();

            watch.GetType().GetMethod("OnAddColumnCommand", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(watch, new object[] { null, null });
            var popup = Application.OpenForms.OfType<NPopup>().Last();
            try
            {
                Assert.True(popup.Visible);
                popup.Controls.Find("nameTextBox", true).Single().Text = "Note";
                ((ComboBox)popup.Controls.Find("valueTypeComboBox", true).Single()).SelectedIndex = 2;
                ((ComboBox)popup.Controls.Find("sortComboBox", true).Single()).SelectedIndex = 1;
                ((Button)popup.Controls.Find("addButton", true).Single()).PerformClick();

                var column = Grid(watch).Columns["Note"];
                Assert.Equal(typeof(string), column.ValueType);
                var state = (WatchWorkspaceItemState)watch.Save(null);
                Assert.Equal(column.Index, state.SortColumn);
                Assert.Equal(SortOrder.Descending, state.SortOrder);
                Assert.False(popup.Visible);
            }
            finally
            {
                popup.Dispose();
            }
        }

        /// <summary>
        /// Export List writes the watch's instruments; Clear empties the watch; importing the file puts
        /// the same instruments back in their order, and the symbols the instrument manager does not
        /// know are reported.
        /// </summary>
        [Fact]
        public void ExportedListImportsTheSameInstrumentsAfterClear()
        {
            ACore core;
            QuotesManager quotes;
            var watch = CreateWatch(out core, out quotes);
            foreach (var symbol in new[] { "BBB", "AAA", "CCC" })
            {
                var instrument = new Instrument(core) { Symbol = symbol, Name = symbol + ", Inc.", InstrumentType = InstrumentType.Stock };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                watch.Subscribe(core.InstrumentManager.GetInstrument(symbol));
            }
            var path = Path.Combine(Path.GetTempPath(), "valbeza-watch-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                Invoke(watch, "ExportList", path);
                ClickToolbar(watch, "ClearList");
                Assert.Empty(watch.Instruments);

                File.AppendAllLines(path, new[] { "NOPE,Unknown" });
                var unknown = (System.Collections.Generic.List<string>)Invoke(watch, "SubscribeSymbols", (object)File.ReadAllLines(path));
                Assert.Equal(new[] { "BBB", "AAA", "CCC" }, watch.Instruments.Select(i => i.Symbol).ToArray());
                Assert.Equal(new[] { "NOPE" }, unknown);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Ctrl+C copies the selected rows, Ctrl+V in another watch adds their instruments; Del removes
        /// the selected rows.
        /// </summary>
        [Fact]
        public void CopiedRowsPasteIntoAnotherWatchAndDeleteRemovesThem()
        {
            ACore core;
            QuotesManager quotes;
            var watch = CreateWatch(out core, out quotes);
            foreach (var symbol in new[] { "AAA", "BBB", "CCC" })
            {
                core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = symbol, InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                watch.Subscribe(core.InstrumentManager.GetInstrument(symbol));
            }
            var other = core.WatchManager.CreateWatchComponent(WatchComponentType.Basic, null);
            Grid(watch).ClearSelection();
            watch.SelectRow(0);
            watch.SelectRow(2);

            PressKey(watch, Keys.Control | Keys.C);
            PressKey(other, Keys.Control | Keys.V);
            PressKey(watch, Keys.Delete);

            Assert.Equal(new[] { "AAA", "CCC" }, other.Instruments.Select(i => i.Symbol).ToArray());
            Assert.Equal(new[] { "BBB" }, watch.Instruments.Select(i => i.Symbol).ToArray());
        }

        /// <summary>
        /// A marked row is painted in its mark colour and a reset mark gives it back the grid's colour;
        /// the marks, the columns' order and their widths come back with a restored watch.
        /// </summary>
        [Fact]
        public void MarkedRowsMovedAndSizedColumnsArePaintedAndRestored()
        {
            ACore core;
            QuotesManager quotes;
            var watch = CreateWatch(out core, out quotes);
            foreach (var symbol in new[] { "AAA", "BBB" })
            {
                core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = symbol, InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                watch.Subscribe(core.InstrumentManager.GetInstrument(symbol));
            }
            Grid(watch).ClearSelection();
            watch.SelectRow(1);
            watch.MarkItem(true);
            watch.SetMarkColor(0, System.Drawing.Color.DeepPink);
            watch.UnselectRow(1);
            ((Control)watch).CreateControl();
            Grid(watch).CurrentCell = Grid(watch)[0, 0];
            Invoke(watch, "OnMoveColumnRightCommand", null, null);
            Grid(watch).Columns["Last"].FillWeight = 250;

            Assert.Equal(System.Drawing.Color.LightGreen.ToArgb(), RowColor(watch, 1));
            Assert.Equal(System.Drawing.Color.DeepPink.ToArgb(), RowColor(watch, 0));

            var restored = core.WatchManager.CreateWatchComponent(WatchComponentType.Basic, null);
            Invoke(restored, "Restore", watch.Save(null));
            Assert.Equal(System.Drawing.Color.LightGreen.ToArgb(), RowColor(restored, 1));
            Assert.Equal(new[] { "Last", "Symbol" }, Grid(restored).Columns.Cast<DataGridViewColumn>().Take(2).Select(c => c.Name).ToArray());
            Assert.Equal(250, Grid(restored).Columns["Last"].FillWeight);

            watch.SelectRow(1);
            watch.ResetMarkedItem();
            watch.UnselectRow(1);
            Assert.Equal(Grid(watch).DefaultCellStyle.BackColor.ToArgb(), RowColor(watch, 1));
        }

        /// <summary>
        /// Trading on the paper account: the symbol cell of an instrument bought takes the long colour
        /// before the row's mark, of one sold short the short colour, and gives the mark back once flat;
        /// the other cells keep the mark.
        /// </summary>
        [Fact]
        public void SymbolCellShowsTheOpenPositionOfItsInstrument()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-watch-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1 };
            ValbeZa.Tests.TradingManager.TradingManagerTests.ConnectPaper(core, instrument, 100);
            var watch = core.WatchManager.CreateWatchComponent(WatchComponentType.Basic, null);
            watch.Subscribe(instrument);
            watch.SetMarkColor(0, System.Drawing.Color.PowderBlue);
            Action<OrderDirection> trade = direction => core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = direction, Quantity = 10, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);

            trade(OrderDirection.Buy);
            Assert.Equal(System.Drawing.Color.LightGreen.ToArgb(), RowColor(watch, 0, "Symbol"));
            Assert.Equal(System.Drawing.Color.PowderBlue.ToArgb(), RowColor(watch, 0, "Change"));
            trade(OrderDirection.Sell);
            Assert.Equal(System.Drawing.Color.PowderBlue.ToArgb(), RowColor(watch, 0, "Symbol"));
            trade(OrderDirection.Sell);
            Assert.Equal(System.Drawing.Color.LightPink.ToArgb(), RowColor(watch, 0, "Symbol"));
        }

        /// <summary>
        /// The toolbar's Chart opens a chart of the selected instrument.
        /// </summary>
        [Fact]
        public void ChartCommandOpensAChartOfTheSelectedInstrument()
        {
            string[] charted = null;
            ValbeZa.Tests.GuiManager.GuiManagerTests.RunProgram(core =>
            {
                var watch = core.WatchManager.CreateWatchComponent(WatchComponentType.Basic, null);
                core.GuiManager.HostManager.AddControl(watch, "Watch", "Watch");
                watch.Subscribe(new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock });
                watch.Subscribe(new Instrument(core) { Symbol = "BBB", InstrumentType = InstrumentType.Stock });
                Grid(watch).ClearSelection();
                watch.SelectRow(1);
                ClickToolbar(watch, "OpenChart");
                charted = core.ChartManager.AllCharts.Select(c => c.Instrument.Symbol).ToArray();
            });
            Assert.Equal(new[] { "BBB" }, charted);
        }

        private static object Invoke(IWatchComponent watch, string method, params object[] args)
        {
            return watch.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(watch, args);
        }

        /// <summary>
        /// Clicks the toolbar's button of the name, as the mouse does: the toolbar reports the item clicked.
        /// </summary>
        private static void ClickToolbar(IWatchComponent watch, string name)
        {
            var toolbar = ((Control)watch).Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<ToolStrip>().Single();
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolbar, new object[] { new ToolStripItemClickedEventArgs(toolbar.Items[name]) });
        }

        private static void PressKey(IWatchComponent watch, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid(watch), new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>
        /// The colour the grid paints in the row's cell of the column (Last unless named), with no row selected.
        /// </summary>
        private static int RowColor(IWatchComponent watch, int row, string column = "Last")
        {
            var control = (Control)watch;
            control.Size = new System.Drawing.Size(600, 300);
            control.CreateControl();
            var grid = Grid(watch);
            grid.ClearSelection();
            using (var bitmap = new System.Drawing.Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
                var cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
                return bitmap.GetPixel(cell.Right - 4, cell.Y + cell.Height / 2).ToArgb();
            }
        }

        private static IWatchComponent CreateWatch(out ACore core, out QuotesManager quotes)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-watch-" + Guid.NewGuid().ToString("N"));
            core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            quotes = new QuotesManager(core);
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            Assert.NotNull(core.WatchManager);
            return core.WatchManager.CreateWatchComponent(WatchComponentType.Basic, null);
        }

        private static DataGridView Grid(IWatchComponent watch)
        {
            return ((Control)watch).Controls.OfType<DataGridView>().Single();
        }
    }
}
