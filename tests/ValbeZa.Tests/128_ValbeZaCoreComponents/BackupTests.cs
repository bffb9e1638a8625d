using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.CoreComponents.BackupRestore;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class BackupTests
    {
        /// <summary>
        /// A backup packs the data and user folders under their group names (the names the restorer maps
        /// back) and leaves out a backup folder kept inside them.
        /// </summary>
        [Fact]
        public void BackupZipsDataAndUserFoldersUnderTheirGroups()
        {
            // The core keeps its folders in the user's registry: put the program's own back afterwards.
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\ValbeZa"))
            {
                var saved = new[] { "BaseSettingsDir", "DataDir" }.Select(n => Tuple.Create(n, key.GetValue(n))).ToArray();
                try
                {
                    BackupThroughTheManager();
                }
                finally
                {
                    foreach (var value in saved)
                        if (value.Item2 == null) key.DeleteValue(value.Item1, false); else key.SetValue(value.Item1, value.Item2);
                }
            }
        }

        private static void BackupThroughTheManager()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-backup-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.SetUserDirectory(Path.Combine(root, "User"));
            core.SetDataDirectory(Path.Combine(root, "Data"));
            Directory.CreateDirectory(Path.Combine(root, "User", "Workspaces"));
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            File.WriteAllText(Path.Combine(root, "User", "Workspaces", "Main.xml"), "workspace");
            File.WriteAllText(Path.Combine(root, "Data", "Settings.xml"), "settings");
            var backups = Path.Combine(root, "User", "Backups");
            Directory.CreateDirectory(backups);
            File.WriteAllText(Path.Combine(backups, "old.zip"), "old");
            typeof(BackupRestoreManager).Assembly.GetType("ValbeZa.CoreComponents.BackupRestore.BackupService")
                .GetField("DefaultBackupDirectory").SetValue(null, backups);

            var manager = new BackupRestoreManager();
            manager.Init(core);
            manager.Loaded();
            manager.MakeBackup(BackupType.Data);

            string[] entries = null;
            var watch = Stopwatch.StartNew();
            while (entries == null && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                var zip = Directory.GetFiles(backups, "ValbeZa_Backup_*.zip").FirstOrDefault();
                try
                {
                    using (var archive = ZipFile.OpenRead(zip))
                        entries = archive.Entries.Select(e => e.FullName).OrderBy(n => n).ToArray();
                }
                catch (Exception)
                {
                    Thread.Sleep(100);
                }
            }

            Assert.Equal(new[] { "Data/Settings.xml", "User/Workspaces/Main.xml" }, entries);
        }
    }
}
