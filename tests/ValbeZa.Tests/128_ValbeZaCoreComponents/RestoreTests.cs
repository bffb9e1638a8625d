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
        /// a second click while it is open shows no second one. Without the folder it says so; once a backup is
        /// there, a refresh lists it and the message goes.
        /// </summary>
        [Fact]
        public void RestoreItemOpensTheRestoreScreenOnTheBackupsFolder()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-restore-" + Guid.NewGuid().ToString("N"));
            int screens = 0;
            string folder = null;
            string[] messages = null;
            string[] listed = null;
            string[] messagesAfter = null;
            Exception error = null;
            var directoryField = typeof(ValbeZa.CoreComponents.BackupRestore.BackupRestoreManager).Assembly
                .GetType("ValbeZa.CoreComponents.BackupRestore.BackupService").GetField("DefaultBackupDirectory");
            var previousDirectory = directoryField.GetValue(null);
            var backups = Path.Combine(root, "ValbeZa Backup");
            directoryField.SetValue(null, backups);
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
                        messages = shown.SelectMany(all).OfType<Label>().Select(l => l.Text).Where(t => t.Length > 0).ToArray();

                        Directory.CreateDirectory(backups);
                        File.WriteAllText(Path.Combine(backups, "ValbeZa_Backup_2026-12-14_22-20-10_0.0.0.0.zip"), "");
                        var screen = shown.Single();
                        screen.GetType().GetMethod("RefreshList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(screen, null);
                        listed = all(screen).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                            .Select(r => (string)r.Cells[0].Value).Where(v => v != null).ToArray();
                        messagesAfter = all(screen).OfType<Label>().Select(l => l.Text).ToArray();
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
            directoryField.SetValue(null, previousDirectory);

            Assert.Null(error);
            Assert.Equal(1, screens);
            Assert.Equal(backups, folder);
            Assert.Contains("No backup folder was found.", messages);
            Assert.Equal(new[] { Path.Combine(backups, "ValbeZa_Backup_2026-12-14_22-20-10_0.0.0.0.zip") }, listed);
            Assert.DoesNotContain("No backup folder was found.", messagesAfter);
        }
    }
}
