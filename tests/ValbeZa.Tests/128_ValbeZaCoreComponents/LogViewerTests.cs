using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class LogViewerTests
    {
        /// <summary>
        /// In the running program, Tools > Log opens the log viewer, which lists what the program
        /// logged before and adds what it logs while open, newest first. Once its window is closed, the item opens
        /// it again.
        /// </summary>
        [Fact]
        public void LogViewerOpenedFromToolsMenuShowsTheEntriesTheProgramWrote()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-logviewer-" + Guid.NewGuid().ToString("N"));
            string[] shown = null, times = null;
            int reopened = 0;
            var size = System.Drawing.Size.Empty;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var log = ValbeZa.Core.Core.Instance.Log;
                        log.Info(InfoLogLevel.Warning, "Feed", "Reconnect {0} of {1}", 2, 5);

                        var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                        tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Log").PerformClick();
                        log.Info(InfoLogLevel.Error, "Feed", "Connection lost");

                        Func<Control, IEnumerable<Control>> all = null;
                        all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                        var grid = Application.OpenForms.Cast<Form>().SelectMany(all)
                                              .Single(c => c.GetType().Name == "LogViewer").Controls.OfType<DataGridView>().Single();
                        shown = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + "|" + r.Cells[3].Value).ToArray();
                        times = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                        size = grid.FindForm().ClientSize;
                        grid.FindForm().Close();

                        tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Log").PerformClick();
                        var again = Application.OpenForms.Cast<Form>().SelectMany(all).Where(c => c.GetType().Name == "LogViewer" && !c.IsDisposed).ToList();
                        reopened = again.Count;
                        again.ForEach(c => c.FindForm().Close());
                    });
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.Contains("Reconnect 2 of 5|Warning", shown);
            Assert.Equal("Connection lost|Error", shown[0]);
            Assert.Equal(times.OrderByDescending(t => t, StringComparer.Ordinal), times);
            // Its window takes the viewer's own size, usable without a window manager.
            Assert.Equal(new System.Drawing.Size(600, 400), size);
            Assert.Equal(1, reopened);
        }
    }
}
