using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ValbeZa.Plugins.Tasks;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class MainMenuCommandsTests
    {
        /// <summary>
        /// File > Reload Connected says that no datafeed is connected while none is; with one connected it
        /// has the realtime manager announce the connected datafeed again, for a manual reload, and says so.
        /// </summary>
        [Fact]
        public void ReloadConnectedReloadsOnlyAConnectedDatafeed()
        {
            var messages = new List<string>();
            var reasons = new List<ReloadReason?>();
            RunProgram(core =>
            {
                var file = (ToolStripMenuItem)core.GuiManager.MainWindow.MainMenuStrip.Items[0];
                var reload = file.DropDownItems[MainMenuItems.ReloadConnectedDatafeedsData.ToString()];
                Action click = () =>
                {
                    WhenShown(form =>
                    {
                        messages.Add(((NTaskDialog)form).Content);
                        form.Close();
                    });
                    reload.PerformClick();
                };
                click();
                core.RealtimeManager.DatafeedConnected += (s, e) => reasons.Add(e.ConnectionReason);
                core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Feed", DatafeedManager = new FeedManager(core) }, true, false).Wait();
                reasons.Clear();
                click();
            });

            Assert.Equal(new[] { "A datafeed connection has not been established.", "Workspace has been reloaded." }, messages);
            Assert.Equal(new ReloadReason?[] { ReloadReason.ManualReload }, reasons);
        }

        /// <summary>
        /// File > Single Chart Gallery opens the gallery of the picked instrument: a chart of it in each
        /// default time frame, side by side, its charts following one instrument (another picked on a chart moves
        /// them all, one whose request has no bars count yet, as the history manager leaves it when no bars come, too).
        /// </summary>
        [Fact]
        public void SingleChartGalleryShowsThePickedInstrumentInEachTimeFrame()
        {
            string[] charts = null, moved = null;
            GalleryChartGroupMode mode = GalleryChartGroupMode.Default;
            RunProgram(core =>
            {
                core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                var file = (ToolStripMenuItem)core.GuiManager.MainWindow.MainMenuStrip.Items[0];
                WhenShown(window => Descendants(window).OfType<Button>().Single(b => b.Name == "buttonOk").PerformClick());
                file.DropDownItems[MainMenuItems.GalleryChartGroupsSingle.ToString()].PerformClick();
                var gallery = ((FrmMainHost)core.GuiManager.MainWindow).SubItems.OfType<IGalleryChartGroup>().Single();
                mode = gallery.Mode;
                charts = gallery.Charts.Select(c => c.HistoryRequest.Instrument.Symbol + " " + c.HistoryRequest.TimeFrame).ToArray();

                var week = gallery.Charts.Last().HistoryRequest;
                week.SetBarsCount(0, week.ToDate);
                var day = gallery.Charts.First();
                day.HistoryRequest = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "BBB", InstrumentType = InstrumentType.Stock }, TimeFrame.Day1, 300);
                moved = gallery.Charts.Select(c => c.HistoryRequest.Instrument.Symbol + " " + c.HistoryRequest.TimeFrame).ToArray();
            });

            Assert.Equal(GalleryChartGroupMode.SingleInstrument, mode);
            Assert.Equal(new[] { "AAA " + TimeFrame.Day1, "AAA " + TimeFrame.Week1 }, charts);
            Assert.Equal(new[] { "BBB " + TimeFrame.Day1, "BBB " + TimeFrame.Week1 }, moved);
        }

        /// <summary>
        /// File > Create 'Chart' opens a chart of the picked instrument in a document of its own, in no chart
        /// group; File > Create single 'Chart group' opens the instrument's single chart group.
        /// </summary>
        [Fact]
        public void CreateChartOpensAChartAndCreateSingleChartGroupItsGroup()
        {
            string chart = null, group = null;
            bool chartInGroup = true;
            RunProgram(core =>
            {
                core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                var main = (FrmMainHost)core.GuiManager.MainWindow;
                var file = (ToolStripMenuItem)main.MainMenuStrip.Items[0];
                foreach (var name in new[] { MainMenuItems.SingleChart, MainMenuItems.SingleChartGroup })
                {
                    WhenShown(window => Descendants(window).OfType<Button>().Single(b => b.Name == "buttonOk").PerformClick());
                    file.DropDownItems[name.ToString()].PerformClick();
                }
                var loose = main.SubItems.OfType<IChart>().Single();
                chart = loose.HistoryRequest.Instrument.Symbol;
                chartInGroup = loose.ChartGroup != null;
                var tabGroup = main.SubItems.OfType<ITabChartGroup>().Single();
                group = string.Join(",", tabGroup.Charts.Select(c => c.HistoryRequest.Instrument.Symbol));
            });

            Assert.Equal("AAA", chart);
            Assert.False(chartInGroup);
            Assert.Equal("AAA", group);
        }

        /// <summary>
        /// Trading > Orders Log is the OrdersLog feature's: under the Free edition it says so and opens nothing;
        /// with the feature it opens the trading GUI's orders log in the main window.
        /// </summary>
        [Fact]
        public void OrdersLogOpensOnlyWithItsFeature()
        {
            string refusal = null;
            int refusedPanels = -1, grantedPanels = -1;
            RunProgram(core =>
            {
                var main = (FrmMainHost)core.GuiManager.MainWindow;
                var trading = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Trading");
                var ordersLog = trading.DropDownItems[MainMenuItems.OrdersLog.ToString()];
                WhenShown(form =>
                {
                    refusal = form.Text;
                    form.Close();
                });
                ordersLog.PerformClick();
                refusedPanels = main.SubItems.OfType<ValbeZa.TradingGui.CtlOrdersLog>().Count();
                core.FeatureManager.RegisterFeature(new GrantedFeature("OrdersLog"));
                ordersLog.PerformClick();
                grantedPanels = main.SubItems.OfType<ValbeZa.TradingGui.CtlOrdersLog>().Count();
            });

            Assert.Equal("Orders Log", refusal);
            Assert.Equal(0, refusedPanels);
            Assert.Equal(1, grantedPanels);
        }

        /// <summary>
        /// Deutsch, as Languages > Deutsch selects it, is the program's UI culture from the next start on (on its
        /// other threads too), and the orders log (behind its feature) shows its German headers.
        /// </summary>
        [Fact]
        public void ChosenLanguageIsAppliedAtTheNextStart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-gui-" + Guid.NewGuid().ToString("N"));
            string workerCulture = null, header = null;
            try
            {
                RunProgramIn(root, core => core.LanguageManager.SelectLanguage(CultureInfo.GetCultureInfo(core.LanguageManager.SupportedCustomerLanguages.Single(l => l.Name == "German").Code)));
                CultureInfo.DefaultThreadCurrentUICulture = null;
                RunProgramIn(root, core =>
                {
                    // A pool thread that inherits nothing from this thread (as code posted before the language was set).
                    using (var done = new System.Threading.ManualResetEventSlim())
                    {
                        System.Threading.ThreadPool.UnsafeQueueUserWorkItem(_ => { workerCulture = CultureInfo.CurrentUICulture.Name; done.Set(); }, null);
                        done.Wait();
                    }
                    var main = (FrmMainHost)core.GuiManager.MainWindow;
                    core.FeatureManager.RegisterFeature(new GrantedFeature("OrdersLog"));
                    main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Trading").DropDownItems[MainMenuItems.OrdersLog.ToString()].PerformClick();
                    header = main.SubItems.OfType<ValbeZa.TradingGui.CtlOrdersLog>().Single().Controls.OfType<DataGridView>().Single().Columns["column5"].HeaderText;
                });
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentUICulture = null;
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }

            Assert.Equal("de", workerCulture);
            Assert.Equal("Ordernummer", header);
        }

        private sealed class GrantedFeature : ValbeZa.Plugins.Features.FeatureBase
        {
            private readonly string _name;
            public GrantedFeature(string name) { _name = name; }
            public override string Name => _name;
            public override bool IsAvailable => true;
        }

        private sealed class FeedManager : DatafeedManagerBase
        {
            public FeedManager(ICore core) { Init(core); }
            public override Guid Id => new Guid("5B7D2E41-93C6-4F0A-8E25-C1A7D46B9F38");
            public override string Name => "Feed";
            public override bool IsDatafeedProvider => true;
            public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => new Feed(this, accountConnection);
            public override IDatafeedConnectParamsControl CreateConnectParamsControl() => null;
        }

        private sealed class Feed : DatafeedBase
        {
            public Feed(FeedManager manager, AccountConnection connection) : base(manager, connection) { }
            public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }
            public override event EventHandler<EventArgs> ConnectionStatusChanged;
            public override event EventHandler<EventArgs> ReconnectRequested;
            public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
            public override void Initialize(DatafeedConnectParameters connectParams) { }
            public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) => ConnectionStatus = DatafeedConnectionStatus.Connected;
            public override void Disconnect(bool isManualDisconnect) => ConnectionStatus = DatafeedConnectionStatus.Disconnected;
        }
    }
}
