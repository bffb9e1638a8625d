using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Tests.RealtimeManager;
using Xunit;

namespace ValbeZa.Tests.DOM
{
    public class DomTradingPadTests
    {
        /// <summary>
        /// The core loads the DOM plug-in; its ladder puts the book's bid and ask sizes, summed over
        /// market makers, at their prices, and a size of 0 takes a level off; its buy column places
        /// limit orders through the trading manager.
        /// </summary>
        [Fact]
        public void LadderPutsBidAndAskSizesAtTheirPrices()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };

            var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
            pad.SetParameters(null, instrument, null);
            Action<string, double, int, Level2UpdateType> book = (maker, price, size, side) =>
                quotes.Datafeed.Push(new DatafeedLevel2Update(instrument, maker, DateTime.Now, price, size, side, Exchanges.Unknown));
            book("A", 100, 5, Level2UpdateType.Bid);
            book("B", 100, 2, Level2UpdateType.Bid);
            book("A", 99.75, 3, Level2UpdateType.Bid);
            book("A", 100.25, 4, Level2UpdateType.Ask);
            book("A", 100.75, 9, Level2UpdateType.Ask);
            book("A", 100.75, 0, Level2UpdateType.Ask);

            var rows = ((Control)pad).Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .ToDictionary(r => (string)r.Cells["Price"].Value, r => Tuple.Create(r.Cells["Bid"].Value, r.Cells["Ask"].Value));
            Assert.Equal(Tuple.Create<object, object>(7, null), rows["100.00"]);
            Assert.Equal(Tuple.Create<object, object>(3, null), rows["99.75"]);
            Assert.Equal(Tuple.Create<object, object>(null, 4), rows["100.25"]);
            Assert.Equal(Tuple.Create<object, object>(null, null), rows["100.50"]);
            Assert.Equal("102.75", rows.Keys.First());
            Assert.Equal("97.25", rows.Keys.Last());

            // A click in the buy column of the 99.75 row places a limit buy there through the
            // trading manager (the simulation account), which fills when the price comes down to it.
            var simulation = core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810")) as IDatafeedManager;
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            quotes.Datafeed.Push(instrument, 100.5, DateTime.Now);
            var grid = ((Control)pad).Controls.OfType<DataGridView>().Single();
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Price"].Value == "99.75");
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Buy"].Index, row.Index) });
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
            // The working buy order colours its row's Buy cell; other rows keep the default.
            Func<string, Color> buyCell = price => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Price"].Value == price).Cells["Buy"].Style.BackColor;
            Assert.Equal(ValbeZa.DOM.DOMSettings.Current.BuySellRelationBuyColor, buyCell("99.75"));
            Assert.Equal(ValbeZa.DOM.DOMSettings.Current.DefaultSizeBackColor, buyCell("100.00"));
            quotes.Datafeed.Push(instrument, 99.5, DateTime.Now);
            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);
        }

        /// <summary>
        /// The ladder's row menu: a right click selects the row's price, Sell places a limit sell
        /// there, and Close Position closes the filled position at the market.
        /// </summary>
        [Fact]
        public void RowMenuSellsAtTheSelectedPriceAndClosesThePosition()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
            var simulation = core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810")) as IDatafeedManager;
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
            pad.SetParameters(null, instrument, null);
            quotes.Datafeed.Push(instrument, 100, DateTime.Now);

            var grid = ((Control)pad).Controls.OfType<DataGridView>().Single();
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Price"].Value == "100.25");
            typeof(DataGridView).GetMethod("OnCellMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, row.Index, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)) });
            Func<string, ToolStripItem> command = text => grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
            command("Sell").PerformClick();
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
            quotes.Datafeed.Push(instrument, 100.5, DateTime.Now);
            var position = core.TradingManager.GetOpenedPosition(instrument);
            Assert.Equal(PositionType.Short, position.Type);

            command("Close Position").PerformClick();
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
        }

        /// <summary>
        /// The ladder follows the trading manager's orders: Cancel All Orders in the row menu takes
        /// the working order's colour off its row.
        /// </summary>
        [Fact]
        public void CancelledOrderLeavesItsRowUncoloured()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
            var simulation = core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810")) as IDatafeedManager;
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
            pad.SetParameters(null, instrument, null);
            quotes.Datafeed.Push(instrument, 100, DateTime.Now);

            var grid = ((Control)pad).Controls.OfType<DataGridView>().Single();
            Func<DataGridViewRow> row = () => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Price"].Value == "99.75");
            typeof(DataGridView).GetMethod("OnCellMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, row().Index, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)) });
            Func<string, ToolStripItem> command = text => grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
            command("Buy").PerformClick();
            Assert.Equal(ValbeZa.DOM.DOMSettings.Current.BuySellRelationBuyColor, row().Cells["Buy"].Style.BackColor);

            command("Cancel All Orders").PerformClick();
            Assert.Equal(ValbeZa.DOM.DOMSettings.Current.DefaultSizeBackColor, row().Cells["Buy"].Style.BackColor);
        }

        /// <summary>
        /// Level 2 updates that come from the feed's thread while a ladder refresh waits on the UI
        /// thread share that one refresh, which shows all of them.
        /// </summary>
        [Fact]
        public void QueuedUpdatesGiveOneRebuild()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
            var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
            ((Control)pad).CreateControl();
            pad.SetParameters(null, instrument, null);
            var grid = ((Control)pad).Controls.OfType<DataGridView>().Single();
            var rebuilds = 0;
            grid.Rows.CollectionChanged += (s, e) => rebuilds += e.Action == System.ComponentModel.CollectionChangeAction.Refresh ? 1 : 0;

            System.Threading.Tasks.Task.Run(() =>
            {
                for (var i = 0; i < 20; i++)
                    quotes.Datafeed.Push(new DatafeedLevel2Update(instrument, "A", DateTime.Now, 100 + i * 0.25, 5, Level2UpdateType.Bid, Exchanges.Unknown));
            }).Wait();
            for (var i = 0; i < 5; i++)
                Application.DoEvents();

            Assert.Equal(1, rebuilds);
            Assert.Equal(5, grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Price"].Value == "104.75").Cells["Bid"].Value);
        }

        /// <summary>
        /// A ladder the user scrolled keeps its first shown price when an update rebuilds it.
        /// </summary>
        [Fact]
        public void ScrolledLadderKeepsItsFirstShownPrice()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
            var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
            ((Control)pad).Size = new Size(400, 300);
            ((Control)pad).CreateControl();
            pad.SetParameters(null, instrument, null);
            var grid = ((Control)pad).Controls.OfType<DataGridView>().Single();
            Action<double, Level2UpdateType> book = (price, side) =>
            {
                quotes.Datafeed.Push(new DatafeedLevel2Update(instrument, "A", DateTime.Now, price, 5, side, Exchanges.Unknown));
                for (var i = 0; i < 5; i++)
                    Application.DoEvents();
            };
            book(100, Level2UpdateType.Bid);
            book(110, Level2UpdateType.Ask);
            // The user turns the mouse wheel down over the ladder.
            var wheel = typeof(DataGridView).GetMethod("OnMouseWheel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            wheel.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 100, -120) });
            Func<object> firstShown = () => grid.Rows[grid.HitTest(1, grid.ColumnHeadersHeight + 1).RowIndex].Cells["Price"].Value;
            var shown = firstShown();
            Assert.NotEqual("112.50", shown);

            book(111, Level2UpdateType.Ask);

            Assert.Equal("113.50", grid.Rows[0].Cells["Price"].Value);
            Assert.Equal(shown, firstShown());
        }

        /// <summary>
        /// A click on a trade in the pad's time and sales scrolls the ladder so the trade's price is in its middle,
        /// down and back up.
        /// </summary>
        [Fact]
        public void ClickedTradeScrollsTheLadderToItsPrice()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
            var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
            ((Control)pad).Size = new Size(600, 300);
            ((Control)pad).CreateControl();
            pad.SetParameters(null, instrument, null);
            var grid = ((Control)pad).Controls.OfType<DataGridView>().First(g => g.Columns.Contains("Bid"));
            var trades = ((Control)pad).Controls.OfType<ValbeZa.DOM.TimeSalesControl>().Single().Controls.OfType<DataGridView>().Single();
            var click = typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Action pump = () =>
            {
                for (var i = 0; i < 5; i++)
                    Application.DoEvents();
            };
            quotes.Datafeed.Push(new DatafeedLevel2Update(instrument, "A", DateTime.Now, 100, 5, Level2UpdateType.Bid, Exchanges.Unknown));
            quotes.Datafeed.Push(new DatafeedLevel2Update(instrument, "A", DateTime.Now, 110, 5, Level2UpdateType.Ask, Exchanges.Unknown));
            pump();
            Func<object> firstShown = () => grid.Rows[grid.HitTest(1, grid.ColumnHeadersHeight + 1).RowIndex].Cells["Price"].Value;
            Func<string, int> rowOf = price => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Price"].Value == price).Index;
            var half = grid.DisplayedRowCount(false) / 2;
            Assert.Equal("112.50", firstShown());

            foreach (var price in new[] { 102, 108, 112.0 })
            {
                quotes.Datafeed.Push(new DatafeedTimeSalesInfo(instrument, DateTime.Now, price, 10, Exchanges.Unknown));
                pump();
                click.Invoke(trades, new object[] { new DataGridViewCellEventArgs(1, 0) });
                pump();
                Assert.Equal(grid.Rows[Math.Max(0, rowOf(price.ToString("F2")) - half)].Cells["Price"].Value, firstShown());
            }
        }

        /// <summary>
        /// The DOM settings the dialog saves are read back from the user's Config folder.
        /// </summary>
        [Fact]
        public void SavedDomSettingsAreReadBack()
        {
            QuotesManager quotes;
            LoadCore(out quotes);
            var settings = ValbeZa.DOM.DOMSettings.Current.Clone();
            settings.HeaderBackColor = Color.DarkViolet;
            ValbeZa.DOM.DOMSettings.Current = settings;
            settings.Save();
            ValbeZa.DOM.DOMSettings.Current = null;
            Assert.Equal(Color.DarkViolet.ToArgb(), ValbeZa.DOM.DOMSettings.Current.HeaderBackColor.ToArgb());
            ValbeZa.DOM.DOMSettings.InitDefaultSettings();
        }

        /// <summary>
        /// Reset in the DOM settings dialog, then OK, keeps the defaults rather than the settings the dialog opened with.
        /// </summary>
        [Fact]
        public void ResetThenOkInTheDomSettingsDialogKeepsTheDefaults()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var settings = ValbeZa.DOM.DOMSettings.Current.Clone();
            settings.HeaderBackColor = Color.DarkViolet;
            ValbeZa.DOM.DOMSettings.Current = settings;
            var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var dialogType = typeof(ValbeZa.DOM.DOMSettings).Assembly.GetType("DomSettingsDialog.DomSettingsControl");
            using (var dialog = (Control)Activator.CreateInstance(dialogType, pad))
            {
                dialogType.GetMethod("OnLoad", flags).Invoke(dialog, new object[] { EventArgs.Empty });
                dialogType.GetMethod("btnResetConfiguration_Click", flags).Invoke(dialog, new object[] { null, EventArgs.Empty });
                dialogType.GetMethod("btnOk_Click", flags).Invoke(dialog, new object[] { null, EventArgs.Empty });
            }
            ValbeZa.DOM.DOMSettings.Current = null;
            Assert.Equal(new ValbeZa.DOM.DOMSettings().HeaderBackColor.ToArgb(), ValbeZa.DOM.DOMSettings.Current.HeaderBackColor.ToArgb());
            ValbeZa.DOM.DOMSettings.InitDefaultSettings();
        }

        /// <summary>
        /// Time and sales lists the trades newest first, leaves out those a quantity filter holds and
        /// colours those a quantity alert holds.
        /// </summary>
        [Fact]
        public void TimeSalesFiltersAndAlertsByQuantity()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
            var timeSales = (ValbeZa.DOM.TimeSalesControl)core.Plugins.OfType<IDOMManager>().Single().CreateTimeSalesControl();
            timeSales.Settings.QuantityFilters.Add(new ValbeZa.DOM.TimeSalesSettings.QuantityFilter { From = 0, To = 1 });
            timeSales.Settings.QuantityAlerts.Add(new ValbeZa.DOM.TimeSalesSettings.QuantityAlert { From = 100, To = 1000, BackColor = Color.Yellow });
            timeSales.Instrument = instrument;

            foreach (var size in new[] { 50, 1, 200 })
                quotes.Datafeed.Push(new DatafeedTimeSalesInfo(instrument, DateTime.Now, 100.25, size, Exchanges.Unknown));

            var rows = timeSales.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().ToList();
            Assert.Equal(new object[] { 200, 50 }, rows.Select(r => r.Cells["Size"].Value).ToArray());
            Assert.Equal(Color.Yellow, rows[0].DefaultCellStyle.BackColor);
            Assert.NotEqual(Color.Yellow, rows[1].DefaultCellStyle.BackColor);
        }

        /// <summary>
        /// A trade takes the settings' colours of where it traded against the bid and ask, and the grid
        /// draws with the settings' font.
        /// </summary>
        [Fact]
        public void TimeSalesColoursTradesBySideInTheSettingsFont()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
            var timeSales = (ValbeZa.DOM.TimeSalesControl)core.Plugins.OfType<IDOMManager>().Single().CreateTimeSalesControl();
            var settings = new ValbeZa.DOM.TimeSalesSettings { Font = new Font(FontFamily.GenericSerif, 12f), AboveAskBackColor = Color.Lime,
                AtAskBackColor = Color.Green, InSpreadBackColor = Color.Gray, AtBidBackColor = Color.Red, BelowBidBackColor = Color.Maroon };
            timeSales.ApplyTemplate(new ValbeZa.DOM.TimesSalesTemplate { Settings = settings });
            timeSales.Instrument = instrument;
            core.RealtimeManager.SubscribeLevel1(instrument, quote => { });
            quotes.Datafeed.Push(instrument, 100, DateTime.Now);

            foreach (var price in new[] { 100.5, 100.25, 100, 99.75, 99.5 })
                quotes.Datafeed.Push(new DatafeedTimeSalesInfo(instrument, DateTime.Now, price, 10, Exchanges.Unknown));

            var grid = timeSales.Controls.OfType<DataGridView>().Single();
            Assert.Equal(new[] { Color.Maroon, Color.Red, Color.Gray, Color.Green, Color.Lime }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor).ToArray());
            Assert.Equal(12f, grid.Font.Size);
        }

        /// <summary>
        /// The font picked in the time and sales settings is kept with the workspace and read back.
        /// </summary>
        [Fact]
        public void TimeSalesFontIsSavedWithTheWorkspace()
        {
            QuotesManager quotes;
            var core = LoadCore(out quotes);
            var timeSales = (ValbeZa.DOM.TimeSalesControl)core.Plugins.OfType<IDOMManager>().Single().CreateTimeSalesControl();
            timeSales.Settings.Font = new Font(FontFamily.GenericSerif, 12f);
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ValbeZa.DOM.TimesSalesWorkspaceItemState), new[] { typeof(ValbeZa.DOM.TimesSalesTemplate) });
            var text = new StringWriter();
            serializer.Serialize(text, timeSales.Save(null));
            var read = (ValbeZa.DOM.TimesSalesWorkspaceItemState)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(12f, ((ValbeZa.DOM.TimesSalesTemplate)read.Template).Settings.Font.Size);
        }

        /// <summary>
        /// A DOM or time and sales window restored with the workspace takes the caption of its File menu item,
        /// as when it was opened from there.
        /// </summary>
        [Fact]
        public void RestoredWindowsKeepTheirMenuCaptions()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-dom-" + Guid.NewGuid().ToString("N"));
            string[] menu = null, restored = null;
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    ValbeZa.Tests.ValbeZaExe.StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var file = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First().DropDownItems.Cast<ToolStripItem>().ToList();
                        menu = new[] { file.Single(i => i.Name == "DOM").Text, file.Single(i => i.Name == MainMenuItems.MenuTimesAndSales.ToString()).Text };
                        var dom = (IPluginWorkspace)ValbeZa.Plugins.Core.Instance.Plugins.OfType<IDOMManager>().Single();
                        restored = new WorkspaceItemState[] { new ValbeZa.DOM.DomWorkspaceItemState(), new ValbeZa.DOM.TimesSalesWorkspaceItemState() }
                            .Select(state => ((IControl)dom.Restore(state, null)).ControlHost.Text).ToArray();
                    });
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.Equal(menu, restored);
        }

        /// <summary>
        /// In the running program, a ladder that has no handle yet (a restored Super DOM whose tab isn't
        /// shown) takes a feed thread's update on the GUI thread, not on the feed's thread.
        /// </summary>
        [Fact]
        public void FeedThreadUpdateReachesAPadWithoutHandleOnTheGuiThread()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-dom-" + Guid.NewGuid().ToString("N"));
            var threads = new System.Collections.Generic.List<int>();
            int gui = 0;
            object bid = null;
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    ValbeZa.Tests.ValbeZaExe.StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var core = ValbeZa.Plugins.Core.Instance;
                        var quotes = new QuotesManager(core);
                        core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
                        var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };
                        var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
                        pad.SetParameters(null, instrument, null);
                        var grid = ((Control)pad).Controls.OfType<DataGridView>().First(g => g.Columns.Contains("Bid"));
                        gui = System.Threading.Thread.CurrentThread.ManagedThreadId;
                        grid.Rows.CollectionChanged += (s, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
                        System.Threading.Tasks.Task.Run(() => quotes.Datafeed.Push(new DatafeedLevel2Update(instrument, "A", DateTime.Now, 100, 5, Level2UpdateType.Bid, Exchanges.Unknown))).Wait();
                        for (var i = 0; i < 5; i++)
                            Application.DoEvents();
                        bid = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Price"].Value == "100.00").Cells["Bid"].Value;
                    });
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.NotEmpty(threads);
            Assert.All(threads, id => Assert.Equal(gui, id));
            Assert.Equal(5, bid);
        }

        internal static ACore LoadCore(out QuotesManager quotes)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-dom-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            quotes = new QuotesManager(core);
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            return core;
        }
    }
}
