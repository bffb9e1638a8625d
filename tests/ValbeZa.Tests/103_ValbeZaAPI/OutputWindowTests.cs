using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.API.Controls;
using ValbeZa.Core;
using ValbeZa.Custom;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class OutputWindowTests
    {
        /// <summary>
        /// The API output window (restored with the workspace) lists what a script prints, and a script's
        /// ClearTraceWindow empties it.
        /// </summary>
        [Fact]
        public void OutputWindowShowsPrintedMessagesAndClears()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-api-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var output = (Control)((ApiManager)core.ApiManager).Restore(new OutputWorkspaceStateItem(), null);
            var script = new EmptyIndicator();
            using (var form = new Form())
            {
                form.Controls.Add(output);
                form.Show();
                var grid = output.Controls.OfType<DataGridView>().Single();

                script.Print("first message");
                WaitFor(() => grid.RowCount == 1);
                Assert.EndsWith(" - first message", (string)grid.Rows[0].Cells[0].Value);

                script.ClearTraceWindow();
                WaitFor(() => grid.RowCount == 0);
                Assert.Equal(0, grid.RowCount);
            }
        }

        /// <summary>
        /// A script that prints from its own thread while the window first shows: the window lists the newest 200 lines.
        /// </summary>
        [Fact]
        public void OutputWindowShowsTheNewestLinesAScriptPrintsWhileItOpens()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-api-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var output = (Control)((ApiManager)core.ApiManager).Restore(new OutputWorkspaceStateItem(), null);
            var script = new EmptyIndicator();
            int printed = 0, shown = 0;
            var printer = new System.Threading.Thread(() => { while (System.Threading.Volatile.Read(ref shown) == 0) script.Print("line " + printed++); });
            using (var form = new Form())
            {
                form.Controls.Add(output);
                var grid = output.Controls.OfType<DataGridView>().Single();
                // Each bound row takes a moment, so the script's thread prints while the grid binds.
                grid.RowsAdded += (s, e) => System.Threading.Thread.Sleep(1);
                printer.Start();
                while (System.Threading.Volatile.Read(ref printed) < 300)
                    System.Threading.Thread.Sleep(1);
                form.Show();
                shown = 1;
                printer.Join();
                Func<string> last = () => grid.RowCount == 0 ? null : (string)grid.Rows[grid.RowCount - 1].Cells[0].Value;
                WaitFor(() => grid.RowCount == 200 && last().EndsWith(" - line " + (printed - 1)));
                Assert.Equal(200, grid.RowCount);
                Assert.EndsWith(" - line " + (printed - 1), last());
            }
        }

        /// <summary>
        /// Copy with two rows selected puts each row's message on its own line.
        /// </summary>
        [Fact]
        public void CopyPutsEachSelectedRowOnItsOwnLine()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-api-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var output = (Control)((ApiManager)core.ApiManager).Restore(new OutputWorkspaceStateItem(), null);
            var script = new EmptyIndicator();
            using (var form = new Form())
            {
                form.Controls.Add(output);
                form.Show();
                var grid = output.Controls.OfType<DataGridView>().Single();
                for (int i = 0; i < 4; i++)
                    script.Print("line " + i);
                WaitFor(() => grid.RowCount == 4);
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                grid.Rows[3].Selected = true;
                grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(item => item.Text == "Copy table to clipboard").PerformClick();
                Assert.Equal(grid.Rows[2].Cells[0].Value + "\r\n" + grid.Rows[3].Cells[0].Value, Clipboard.GetText());
            }
        }

        /// <summary>
        /// The window shows new messages on its timer's tick.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 8000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
