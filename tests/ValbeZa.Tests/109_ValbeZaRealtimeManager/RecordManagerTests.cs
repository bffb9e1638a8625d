using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.ReplayData;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.RealtimeManager
{
    public class RecordManagerTests
    {
        /// <summary>
        /// The record manager window lists the recording the replay data manager makes, and drops its
        /// row when the recording is removed.
        /// </summary>
        [Fact]
        public void ListsRecordingAndDropsItWhenRemoved()
        {
            var core = SubscriptionTests.LoadCore();
            var realtime = (ValbeZa.RealtimeManager.RealtimeManager)core.RealtimeManager;
            var replay = realtime.ReplayDataManager;

            using (var form = new Form())
            {
                var window = (Control)realtime.Restore(new RecordingManagerGuiWorkspaceItemState(), null);
                form.Controls.Add(window);
                form.CreateControl();
                var grid = window.Controls.OfType<DataGridView>().Single();

                replay.StartRecording("Session", new List<Instrument> { new Instrument(core) { Symbol = "ABC", Name = "ABC" } });
                var item = replay.ReplayDataStoredItems.Single();
                replay.StopRecording(item);
                Application.DoEvents();

                var row = grid.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("Session", row.Cells["Name"].Value);
                Assert.Same(item, row.Cells[0].Value);

                replay.Remove(item);
                Assert.Empty(grid.Rows);
                Assert.False(File.Exists(item.DbName));
            }
        }

        /// <summary>
        /// File > Replay Data Manager opens the window as a tab of the main window; once Window > Close closes
        /// it, a recording that changes no longer reaches it.
        /// </summary>
        [Fact]
        public void ClosedWindowNoLongerFollowsTheRecordings()
        {
            Exception afterClose = null;
            int rows = 0;
            RunProgram(core =>
            {
                var replay = core.RealtimeManager.ReplayDataManager;
                replay.StartRecording("Session", new List<Instrument> { new Instrument(core) { Symbol = "ABC", Name = "ABC" } });
                var item = replay.ReplayDataStoredItems.Single();
                replay.StopRecording(item);
                var menu = MainWindowMenuItems(core.GuiManager.MainWindow);
                menu.Single(i => i.Name == MainMenuItems.RecordManager.ToString()).PerformClick();
                Application.DoEvents();
                var grid = Descendants(core.GuiManager.MainWindow).OfType<DataGridView>().Single(g => g.Parent.GetType().Name == "CtlRecordManager");
                rows = grid.Rows.Count;

                menu.Single(i => i.Name == "CloseTab").PerformClick();
                Application.DoEvents();
                afterClose = Record.Exception(() => replay.ChangeReplaySpeed(item, 5));
            });

            Assert.Equal(1, rows);
            Assert.Null(afterClose);
        }

        /// <summary>
        /// A recording of an instrument whose tick datafeed is connected holds its bids and asks: the window's Play is
        /// enabled, and a click on it plays the recorded prices to the instrument's subscriber.
        /// </summary>
        [Fact]
        public void PlayInTheWindowPlaysARecordingWithBidAndAsk()
        {
            var core = ValbeZa.Tests.DOM.DomTradingPadTests.LoadCore(out var quotes);
            var realtime = (ValbeZa.RealtimeManager.RealtimeManager)core.RealtimeManager;
            var replay = realtime.ReplayDataManager;
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            var received = new List<double>();
            realtime.SubscribeLevel1(instrument, q => { lock (received) received.Add(q.LastPrice); });

            using (var form = new Form())
            {
                var window = (Control)realtime.Restore(new RecordingManagerGuiWorkspaceItemState(), null);
                form.Controls.Add(window);
                form.CreateControl();
                var grid = window.Controls.OfType<DataGridView>().Single();
                replay.StartRecording("Session", new List<Instrument> { instrument });
                var item = replay.ReplayDataStoredItems.Single();
                quotes.Datafeed.Push(instrument, 100, new DateTime(2024, 3, 5, 10, 0, 0));
                quotes.Datafeed.Push(instrument, 101, new DateTime(2024, 3, 5, 10, 0, 1));
                replay.StopRecording(item);
                replay.ChangeReplaySpeed(item, 100);
                Application.DoEvents();
                lock (received)
                    received.Clear();

                var play = grid.Rows[0].Cells["Play"];
                Assert.False(play.ReadOnly);
                typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(play.ColumnIndex, 0) });
                for (var i = 0; i < 200 && item.State != ReplayDataState.Finished; i++)
                    System.Threading.Thread.Sleep(50);
            }

            Assert.Equal(new double[] { 100, 101 }, received);
        }

        private static List<ToolStripItem> MainWindowMenuItems(Form window)
        {
            IEnumerable<ToolStripItem> All(ToolStripItemCollection items) =>
                items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? All(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            return All(window.MainMenuStrip.Items).ToList();
        }
    }
}
