using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Tests.GuiManager;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class AlroniaSpaceTests
    {
        /// <summary>
        /// Shortly after the start the AlroniaSpace toolbar item stands in the main window; it opens the space's
        /// page in a browser docked in the main window, and the workspace keeps that page: the next start shows it again.
        /// </summary>
        [Fact]
        public void AlroniaSpaceItemOpensTheSpacesPageAndTheWorkspaceKeepsIt()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-space-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            string saved = null;
            bool docked = false, restoredDocked = false;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(args, window =>
                    {
                        ToolStripMenuItem item = null;
                        var until = DateTime.Now.AddSeconds(10);
                        while ((item = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Text == "AlroniaSpace")) == null && DateTime.Now < until)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        item.PerformClick();
                        docked = GuiManagerTests.Descendants(window).Single(c => c.GetType().Name == "CtlAlroniaSpace").FindForm() == window;
                    });
                    StartTests.Start(args, window =>
                    {
                        var space = GuiManagerTests.Descendants(window).Single(c => c.GetType().Name == "CtlAlroniaSpace");
                        restoredDocked = space.FindForm() == window;
                        saved = (string)space.GetType().GetProperty("Url").GetValue(space);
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
            Assert.True(docked);
            Assert.True(restoredDocked);
            Assert.Equal("https://portal.example/space_listing", saved);
        }
    }
}
