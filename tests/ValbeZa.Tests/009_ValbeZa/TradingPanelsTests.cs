using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Tests.TradingManager;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.ValbeZaTradingGui
{
    public class TradingPanelsTests
    {
        /// <summary>The test's own licence state: the edition grants the feature.</summary>
        private sealed class GrantedFeature : FeatureBase
        {
            private readonly string _name;
            public GrantedFeature(string name) { _name = name; }
            public override string Name => _name;
            public override bool IsAvailable => true;
        }

        private static ToolStripMenuItem TradingMenuItem(ICore core, string text)
        {
            var trading = ((Form)core.GuiManager.MainWindow).MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Trading");
            return trading.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        /// <summary>The rows of the panel's grids; only the shown ones when <paramref name="shownOnly"/> (the trades panel hides its left-over trades grid).</summary>
        private static List<DataGridViewRow> Rows(string panelType, bool shownOnly = false)
        {
            return Application.OpenForms.Cast<Form>().SelectMany(Descendants).Where(c => c.GetType().Name == panelType)
                .SelectMany(Descendants).OfType<DataGridView>().Where(g => !shownOnly || g.Visible)
                .SelectMany(g => g.Rows.Cast<DataGridViewRow>()).Where(r => !r.IsNewRow).ToList();
        }

        private static string Text(DataGridViewRow row) => string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)));

        /// <summary>
        /// With an edition that has the trading panels, a buy of 2 on the simulation account and the main window's
        /// Trading > Flatten: the orders panel, opened from the Trading menu, shows both filled orders, the buy and
        /// the closing sell; the trades panel beside it lists the closed trade, flat now, with its profit, the price
        /// difference times the quantity, (104 - 100) * 2, also in its totals row. Pending messages are then handled
        /// and the queue empties (a panel that kept posting messages would hang here).
        /// </summary>
        [Fact]
        public void OrdersPanelShowsTheBuyAndTheFlattenOrderAndTradesPanelTheClosedTradeWithItsProfit()
        {
            List<string> orders = null, trades = null;
            RunProgram(core =>
            {
                foreach (var name in new[] { "Orders", "Trades", "Flatten" })
                    core.FeatureManager.RegisterFeature(new GrantedFeature(name));
                var instrument = new Instrument(core) { Symbol = "PNL", Name = "PNL", PointValue = 1 };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                var quotes = TradingManagerTests.ConnectPaper(core, instrument, 100);
                core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 2, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
                quotes.Quote(instrument, 104);

                TradingMenuItem(core, new System.Resources.ResourceManager("ValbeZa.GuiManager.Properties.Resources", typeof(ValbeZa.GuiManager.GuiManager).Assembly).GetString("FrmMainHost_Flatten")).PerformClick();
                TradingMenuItem(core, ValbeZa.TradingGui.Properties.Resources.TradingGui_msg3).PerformClick();
                TradingMenuItem(core, ValbeZa.TradingGui.Properties.Resources.TradingGui_msg4).PerformClick();
                // The shown panels paint and handle their messages, and the queue empties.
                Application.DoEvents();
                orders = Rows("CtlOrderManager").Select(Text).ToList();
                trades = Rows("CtlTrades", true).Select(Text).ToList();
            });

            Assert.Equal(2, orders.Count);
            Assert.Contains(orders, o => o.Contains("|Buy|") && o.Contains("|Filled|"));
            Assert.Contains(orders, o => o.Contains("|Sell|") && o.Contains("|Filled|") && o.Contains("|Close|"));
            Assert.Equal(2, trades.Count);
            Assert.Contains(trades, t => t.StartsWith("Paper|") && t.Contains("|PNL|Long (Flat)|") && t.Contains("|Close|104.00") && t.Contains("|8.00|"));
            Assert.Contains(trades, t => t.StartsWith("Total|") && t.Contains("|8.00|"));
        }

        /// <summary>
        /// An orders panel opened from the Trading menu is written to the workspace file with the plug-in's state and
        /// opens again in the main window when the workspace is read back.
        /// </summary>
        [Fact]
        public void OpenPanelIsKeptWithTheWorkspace()
        {
            int before = 0, after = 0;
            RunProgram(core =>
            {
                core.FeatureManager.RegisterFeature(new GrantedFeature("Orders"));
                TradingMenuItem(core, ValbeZa.TradingGui.Properties.Resources.TradingGui_msg3).PerformClick();
                var main = (Form)core.GuiManager.MainWindow;
                before = Descendants(main).Count(c => c.GetType().Name == "CtlOrderManager");
                foreach (var step in new[] { "SaveWorkspace", "RestoreWorkspace" })
                    main.GetType().GetMethod(step, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, null);
                after = Descendants(main).Count(c => c.GetType().Name == "CtlOrderManager");
            });

            Assert.Equal(1, before);
            Assert.Equal(2, after);
        }

        /// <summary>
        /// With an edition that has the orders log, a buy of 2 on the simulation account and Trading > Orders Log:
        /// the window lists the trading manager's log of it, the user's submit and the broker's acceptance and fill, and the day's
        /// orders log file in the Logs directory holds the same entries; a sell submitted while the window is open
        /// appears on the window's next refresh.
        /// </summary>
        [Fact]
        public void OrdersLogWindowListsTheSubmitAndFillAndLaterOrders()
        {
            List<string> first = null, later = null;
            string[] file = null;
            RunProgram(core =>
            {
                core.FeatureManager.RegisterFeature(new GrantedFeature("OrdersLog"));
                var instrument = new Instrument(core) { Symbol = "OLG", Name = "OLG", PointValue = 1 };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                TradingManagerTests.ConnectPaper(core, instrument, 100);
                Func<OrderDirection, Order4Place> order = d => new Order4Place { Instrument = instrument, OrderDirection = d, Quantity = 2, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day };
                core.TradingManager.SubmitOrder(order(OrderDirection.Buy), true);

                TradingMenuItem(core, new System.Resources.ResourceManager("ValbeZa.GuiManager.Properties.Resources", typeof(ValbeZa.GuiManager.GuiManager).Assembly).GetString("Str_FrmMainHost_InitMainMenu_OrdersLog")).PerformClick();
                Application.DoEvents();
                first = Rows("CtlOrdersLog").Select(Text).ToList();
                file = System.IO.Directory.GetFiles(core.GetLogsDirectory(), "Orders*.csv").SelectMany(System.IO.File.ReadAllLines).ToArray();

                core.TradingManager.SubmitOrder(order(OrderDirection.Sell), false);
                var until = DateTime.Now.AddSeconds(3);
                while (DateTime.Now < until && Rows("CtlOrdersLog").Count == first.Count)
                    Application.DoEvents();
                later = Rows("CtlOrdersLog").Select(Text).ToList();
            });

            Assert.Equal(3, first.Count);
            Assert.Contains(first, r => r.Contains("|Submit|User|") && r.Contains("|OLG|") && r.Contains("|Buy|"));
            Assert.Contains(first, r => r.Contains("|Changed|Broker|") && r.Contains("|Filled|") && r.Contains("|Paper|"));
            Assert.Equal(4, file.Length);
            Assert.StartsWith("Id,Timestamp,OrdersLogAction,OrdersLogInitiator,", file[0]);
            Assert.Contains(file, l => l.Contains(",Submit,User,") && l.Contains(",OLG,"));
            Assert.Equal(6, later.Count);
            Assert.Contains(later, r => r.Contains("|Submit|Application|") && r.Contains("|Sell|"));
        }
    }
}
