using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Helper;
using ValbeZa.Tests.TradingManager;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.ValmeTorSilver
{
    public class StartStrategyTests
    {
        private sealed class GrantedFeature : FeatureBase
        {
            public override string Name => "Trades";
            public override bool IsAvailable => true;
        }

        /// <summary>The history of the strategy's start: a close of 100 on each of the last days.</summary>
        private sealed class HistoryManager : DatafeedManagerBase
        {
            public HistoryManager(ICore core) { Init(core); }
            public override Guid Id => new Guid("5D0F3A2B-8C41-4E6A-9B27-1F6E0C9D4A83");
            public override string Name => "History";
            public override bool IsDatafeedProvider => true;
            public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => new HistoryFeed(this, accountConnection);
            public override IDatafeedConnectParamsControl CreateConnectParamsControl() => null;
        }

        private sealed class HistoryFeed : DatafeedBase, IDatafeedHistory
        {
            public HistoryFeed(IDatafeedManager manager, AccountConnection connection) : base(manager, connection) { }
            public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }
            public override event EventHandler<EventArgs> ConnectionStatusChanged { add { } remove { } }
            public override event EventHandler<EventArgs> ReconnectRequested { add { } remove { } }
            public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow { add { } remove { } }
            public override void Initialize(DatafeedConnectParameters connectParams) { }
            public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) => ConnectionStatus = DatafeedConnectionStatus.Connected;
            public override void Disconnect(bool isManualDisconnect) => ConnectionStatus = DatafeedConnectionStatus.Disconnected;
            public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request) => request;
            public void StopAsyncGet(int requestId) { }
            public DatafeedLimits GetDatafeedLimits() => new DatafeedLimits { MaxConcurrentRequests = 1 };
            public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;
            public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
            {
                var store = new BarStore(request.Instrument, request.TimeFrame);
                for (int i = 5; i > 0; i--)
                    store.Add(new Bar(DateTime.Today.AddDays(-i), 100, 100, 100, 100, 10));
                callback(this, requestId, request, store);
            }
        }

        /// <summary>
        /// An open trade with a time frame, selected in the trades panel: its context menu enables "Start strategy", and
        /// the command starts the ValmeTor strategy on the trade's instrument and time frame through the strategy
        /// manager; while it runs, the command is disabled for that trade.
        /// </summary>
        [Fact]
        public void StartStrategyOnATradeStartsTheValmeTorStrategy()
        {
            IRunningStrategy running = null;
            bool isValmeTor = false;
            bool enabledBefore = false, enabledAfter = true;
            RunProgram(core =>
            {
                core.FeatureManager.RegisterFeature(new GrantedFeature());
                var instrument = new Instrument(core) { Symbol = "VMT", Name = "VMT", PointValue = 1 };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                TradingManagerTests.ConnectPaper(core, instrument, 100);
                core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "History", DatafeedManager = new HistoryManager(core) }, true, false).Wait();
                core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
                var trade = core.TradingManager.GetOpenedTradesForInstrumentAndRelated(instrument).Single();
                core.TradingManager.EditTradeParams(trade, new TradeChangeParams(trade) { TimeFrame = (TimeFrame)TimeFrame.Day1 });

                var trading = ((Form)core.GuiManager.MainWindow).MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Trading");
                trading.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == ValbeZa.TradingGui.Properties.Resources.TradingGui_msg4).PerformClick();
                Application.DoEvents();
                var panel = Application.OpenForms.Cast<Form>().SelectMany(Descendants).Single(c => c.GetType().Name == "CtlTrades");
                var grid = Descendants(panel).OfType<DataGridView>().First(g => g.Rows.Cast<DataGridViewRow>().Any(r => r.Tag == trade));
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == trade);
                row.Selected = true;
                var cell = grid.GetCellDisplayRectangle(1, row.Index, false);

                // A right click on the trade's row opens the panel's context menu.
                Cursor.Position = grid.PointToScreen(new System.Drawing.Point(cell.X + 2, cell.Y + 2));
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                var rightClick = new object[] { grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) };
                panel.GetType().GetMethod("DgvTradesMouseUp", flags).Invoke(panel, rightClick);
                var command = (NCommand)panel.GetType().GetField("cmdStartStrategy", flags).GetValue(panel);
                enabledBefore = command.Enabled && command.Owner is NContextMenu menu && menu.Visible;
                command.PerformClick();
                running = core.StrategyManager.FindStrategies(null, instrument, TimeFrame.Day1).SingleOrDefault();
                isValmeTor = running != null && core.ApiManager.IsValmeTorStrategy(running.Strategy);
                panel.GetType().GetMethod("DgvTradesMouseUp", flags).Invoke(panel, rightClick);
                enabledAfter = command.Enabled;
            });

            Assert.True(enabledBefore);
            Assert.NotNull(running);
            Assert.True(isValmeTor);
            Assert.False(enabledAfter);
            Assert.Equal("ValmeTorStrategy", running.Strategy.GetType().Name);
        }
    }
}
