using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class ResetTests
    {
        /// <summary>
        /// Reset Layout closes the main window's documents and asks, under the program's name, whether to restart; answered No, the program
        /// goes on with the empty layout.
        /// </summary>
        [Fact]
        public void ResetLayoutClosesTheDocumentsAndAsksForARestart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-reset-" + Guid.NewGuid().ToString("N"));
            int before = -1, after = -1;
            string question = null, title = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var file = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&File");
                        file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Name == "Notes").PerformClick();
                        title = window.Text;
                        var host = global::ValbeZa.Plugins.Core.Instance.GuiManager.HostManager;
                        before = host.SubItems.Count();

                        var timer = new System.Windows.Forms.Timer { Interval = 200 };
                        timer.Tick += (s, e) =>
                        {
                            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != window && f.Modal);
                            if (box == null)
                                return;
                            question = box.Text;
                            box.DialogResult = DialogResult.No;
                            timer.Stop();
                        };
                        timer.Start();
                        window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Reset Layout").PerformClick();
                        var until = DateTime.Now.AddSeconds(20);
                        while (question == null && DateTime.Now < until)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        after = host.SubItems.Count();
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
            Assert.Equal(1, before);
            Assert.Equal(0, after);
            Assert.Equal(title, question);
        }
    }
}
