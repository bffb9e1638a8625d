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

        /// <summary>
        /// Help > Check for Updates with a SupportedVersion.xml beside the program: a newer version there is offered in
        /// the update dialog; the running version is up to date and opens none.
        /// </summary>
        [Fact]
        public void CheckForUpdatesOffersANewerVersionOfTheSupportedVersionFile()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-version-" + Guid.NewGuid().ToString("N"));
            var file = Path.Combine(Application.StartupPath, "SupportedVersion.xml");
            var offered = new List<string>();
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var current = global::ValbeZa.Plugins.Configuration.ValbeZaVersion.CurrentVersion;
                        var help = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Help");
                        Func<Control, IEnumerable<Control>> all = null;
                        all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                        var timer = new System.Windows.Forms.Timer { Interval = 100 };
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = Application.OpenForms.Cast<Form>().SelectMany(all).FirstOrDefault(c => c.GetType().Name == "CtlLoadVersion");
                            if (dialog == null)
                                return;
                            offered.Add(string.Join(" ", all(dialog).Select(c => c.Text)));
                            all(dialog).OfType<Button>().First().PerformClick();
                        };
                        timer.Start();
                        foreach (var version in new[] { new Version(current.Major + 1, 0, 0, 0), current })
                        {
                            File.WriteAllText(file, "<ValbeZaVersionConfiguration><version channel=\"stable\">" + version +
                                "</version><downloadUrl>http://127.0.0.1:9/setup.exe</downloadUrl><releaseNotesUrl>about:blank</releaseNotesUrl></ValbeZaVersionConfiguration>");
                            help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Check for Updates").PerformClick();
                            for (var i = 0; i < 30; i++)
                            {
                                Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                        timer.Dispose();
                    });
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    File.Delete(file);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.Single(offered);
            Assert.Contains("Version " + (global::ValbeZa.Plugins.Configuration.ValbeZaVersion.CurrentVersion.Major + 1) + ".0.0.0 is available", offered[0]);
        }
    }
}
