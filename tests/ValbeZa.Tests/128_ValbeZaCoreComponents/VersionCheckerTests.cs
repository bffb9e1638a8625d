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
    public class VersionCheckerTests
    {
        /// <summary>
        /// Help > Check for Updates asks the version checker: with no version announced by the configuration server
        /// (none is reached here) it reports no update, opens no update dialog and has no archived version to go back to.
        /// </summary>
        [Fact]
        public void CheckForUpdatesReportsNoUpdateWhenNoneIsAnnounced()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-version-" + Guid.NewGuid().ToString("N"));
            bool? needed = null, rolledBack = null;
            int dialogs = -1;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var help = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Help");
                        help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Check for Updates").PerformClick();
                        Thread.Sleep(500);
                        Application.DoEvents();
                        Func<Control, IEnumerable<Control>> all = null;
                        all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                        dialogs = Application.OpenForms.Cast<Form>().SelectMany(all).Count(c => c.GetType().Name == "CtlLoadVersion");

                        var checker = global::ValbeZa.Plugins.Core.Instance.VersionChecker;
                        needed = checker.CheckIfAlroniaNeedToUpdate();
                        rolledBack = checker.TryRollbackToArchiveVersion(new Version(99, 0));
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
            Assert.Equal(0, dialogs);
            Assert.False(needed);
            Assert.False(rolledBack);
        }
    }
}
