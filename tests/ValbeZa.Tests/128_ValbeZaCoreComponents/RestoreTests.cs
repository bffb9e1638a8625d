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
    public class RestoreTests
    {
        /// <summary>
        /// The backup manager's Restore item in the main window's Tools menu (not a menu of its own, which pushed the
        /// last menu off a 1000-pixel window) opens the restore screen on the backups' folder;
        /// a second click while it is open shows no second one.
        /// </summary>
        [Fact]
        public void RestoreItemOpensTheRestoreScreenOnTheBackupsFolder()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-restore-" + Guid.NewGuid().ToString("N"));
            int screens = 0;
            string folder = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        Func<Control, IEnumerable<Control>> all = null;
                        all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                        var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                        var item = tools.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Restore");
                        item.PerformClick();
                        item.PerformClick();
                        Application.DoEvents();
                        var shown = Application.OpenForms.Cast<Form>().SelectMany(all).Where(c => c.GetType().Name == "CtlRestore" && !c.IsDisposed).ToList();
                        screens = shown.Count;
                        folder = shown.SelectMany(all).OfType<TextBox>().Select(t => t.Text).FirstOrDefault(t => t.Length > 0);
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
            Assert.Equal(1, screens);
            Assert.Contains("Backup", folder);
        }
    }
}
