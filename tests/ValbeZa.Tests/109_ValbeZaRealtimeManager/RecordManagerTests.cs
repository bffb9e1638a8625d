using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.ReplayData;
using Xunit;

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
            var root = Path.Combine(Path.GetTempPath(), "valbeza-records-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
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
    }
}
