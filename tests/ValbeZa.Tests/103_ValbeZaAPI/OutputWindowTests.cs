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
