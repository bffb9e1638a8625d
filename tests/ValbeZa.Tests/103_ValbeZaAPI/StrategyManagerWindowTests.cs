using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Tests.TradingManager;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class StrategyManagerWindowTests
    {
        /// <summary>
        /// The strategy manager's window (Scripting > Strategy Handling > Strategy Manager) lists a strategy started
        /// after it opened, with its instrument, time frame and bars. Its stop button stops the strategy, which stays
        /// listed as stopped until the context menu's Clear takes it away.
        /// </summary>
        [Fact]
        public void WindowListsStartedStrategiesAndStopsThem()
        {
            var core = BacktesterTests.CompileStrategy("Listed", BacktesterTests.UpDownRule, "");
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) }, true, false).Wait();
            var simulation = (IDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var bars = new BarStore(instrument, TimeFrame.Day1);
            var closes = new[] { 100, 101, 100.0 };
            for (int i = 0; i < closes.Length; i++)
                bars.Add(new Bar(new DateTime(2026, 1, 1).AddDays(i), closes[i], closes[i], closes[i], closes[i], 100));

            var window = (Control)((IPluginWorkspace)core.StrategyManager).Restore(null, null);
            using (var form = new Form())
            {
                form.Controls.Add(window);
                form.Show();
                var grid = Descendants(window).OfType<DataGridView>().Single();
                var running = core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, core.ApiManager.CreateStrategy("Listed"), null, bars);
                Application.DoEvents();

                var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                Assert.Same(running, row.Tag);
                Assert.Equal("Background", row.Cells["Total"].Value);
                Assert.Equal(("ABC", TimeFrame.Day1.ToString(), 3), ((string)row.Cells["Instrument"].Value, (string)row.Cells["TimeFrame"].Value, (int)row.Cells["BarCount"].Value));

                var click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
                click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Stop"].Index, row.Index) });
                Application.DoEvents();
                Assert.Empty(core.StrategyManager.RunningStrategies);
                Assert.Equal("Stopped", row.Cells["Total"].Value);

                grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text.StartsWith("Clear")).PerformClick();
                Application.DoEvents();
                Assert.Empty(grid.Rows);
            }
        }

        /// <summary>
        /// The window's P/L column is refreshed by its timer, whose clock runs once the window has loaded.
        /// </summary>
        [Fact]
        public void ProfitTimerRunsOnceWindowLoads()
        {
            var core = BacktesterTests.CompileStrategy("Timed", BacktesterTests.UpDownRule, "");
            var window = (Control)((IPluginWorkspace)core.StrategyManager).Restore(null, null);
            using (var form = new Form())
            {
                form.Controls.Add(window);
                form.Show();
                Application.DoEvents();
                var timer = (ValbeZa.Controls.AlroniaTimer)window.GetType().GetField("atPLUpdate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
                Assert.True(timer.IsRunning);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
