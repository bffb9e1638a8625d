/*
 * Registers restore and reset items in the Tools menu on load, starts backups on a background
 * task, lists the backups in the backup folder and hands a chosen one to an external restorer
 * before force-closing the program. Backups are found only by parsing archive names with
 * BackupFileNameProcessor, newest first. TryRestoreToVersion chains ReadBackups and
 * ProcessValbeZaRestore. Loaded, MakeBackup and GetBackupsLocation each create the backup service
 * if it does not exist yet, whichever runs first. The restore control is kept in a field so that
 * one restore window is reused.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.CoreComponents.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Settings;

namespace ValbeZa.CoreComponents.BackupRestore
{
    public sealed class BackupRestoreManager : PluginBaseImpl, IBackupManager
    {
        #region Fields

        internal static readonly Guid PluginId = new Guid("16139339-BC03-4941-828C-00F9B1A948D3");

        private CtlBackup _ctrlBackup;
        private CtlRestore _ctrlRestore;

        private BackupService _backupService;

        /// <summary>
        /// The program that unpacks a backup once this process has exited (035).
        /// </summary>
        internal const string RestorerFileName = "ValbeZa.BackupRestorer.exe";

        #endregion

        
        #region Properties

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return Resources.Str_CtlBackup_Caption; }
        }

        public override string Description
        {
            get { return null; }
        }

        #endregion


        #region Methods

        public override Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Loaded()
        {
            _backupService = new BackupService(Core);
            InitializeToolbar();
        }

        public void MakeBackup(BackupType type)
        {
            if (_backupService == null)
                _backupService = new BackupService(Core);
            var service = _backupService;
            // The task uses the service held in the local at call time. It runs on the thread
            // pool, so the caller does not wait, and exceptions inside it are not seen by the
            // caller.
            Task.Run(() => service.MakeBackup(null));
        }

        /// <summary>
        /// Hands the newest backup made with the given version to the restorer; false when there is none.
        /// </summary>
        public bool TryRestoreToVersion(Version lastActivatedVersion)
        {
            // ReadBackups sorts newest first, so FirstOrDefault takes the newest backup with an
            // equal version. Version equality compares components, so 1.2 does not equal 1.2.0.
            // With no match the default tuple has a null Path and the method returns false.
            var backup = ReadBackups(GetBackupsLocation()).FirstOrDefault(b => b.Version == lastActivatedVersion);
            return backup.Path != null && ProcessValbeZaRestore(backup.Path);
        }

        private void ImportLegacyBackups()
        {
        }

        /// <summary>
        /// The factory runs only when the field is null; otherwise the existing instance is kept
        /// and reused through the ref field.
        /// </summary>
        private void EnsureControl<TControl>(ref TControl control, Func<TControl> factory) where TControl : AlroniaNamedControl
        {
            if (control == null)
                control = factory();
        }

        /// <summary>
        /// Adds the Restore item to the main window's Tools menu: it shows the restore screen (one at a time) in a
        /// window of its own; and the Reset item, which resets the main window's layout.
        /// </summary>
        private void InitializeToolbar()
        {
            Core.ToolBarManager.OtherMenu.SystemTools.Add(Properties.Resources.Str_CtlRestore_Caption, restore =>
            {
                // A closed control is dropped so that EnsureControl builds a fresh one instead of
                // reusing a disposed one.
                if (_ctrlRestore != null && _ctrlRestore.IsClosed)
                    _ctrlRestore = null;
                EnsureControl(ref _ctrlRestore, () => new CtlRestore(Core) { AllowFloating = true });
                // A control already on screen has its form brought forward rather than opening a
                // second window. Show only opens one because AllowFloating was set at creation.
                if (_ctrlRestore.IsShown)
                    _ctrlRestore.FindForm()?.Activate();
                else
                    _ctrlRestore.Show(Core.ToolkitLoader.CurrentWorkspace);
            });
            Core.ToolBarManager.OtherMenu.SystemTools.Add(Properties.Resources.Str_ValbeZaResetter_Caption, reset => new ValbeZaResetter(Core).ResetValbeZa());
        }

        #endregion

        #region

        /// <summary>
        /// Returns root folder for backups
        /// </summary>
        internal string GetBackupsLocation()
        {
            if (_backupService == null)
                _backupService = new BackupService(Core);
            return BackupService.DefaultBackupDirectory;
        }

        /// <summary>
        /// Starts the restorer on the backup and closes the program, whose files it then overwrites.
        /// </summary>
        internal bool ProcessValbeZaRestore(string backupPath)
        {
            // With a null InstallDir the restorer path is relative and resolves against the
            // current directory.
            var restorer = Path.Combine(Core.InstallDir ?? string.Empty, RestorerFileName);
            if (!File.Exists(backupPath) || !File.Exists(restorer))
                return false;

            // Each value becomes one quoted argument in exactly this order, so reordering changes
            // what the restorer receives.
            var args = new[]
            {
                Process.GetCurrentProcess().Id.ToString(), backupPath,
                Core.GetDataDirectory(), BackupFolder.DataGroup,
                Core.GetUserDirectory(), BackupFolder.UserGroup,
                BackupService.AgenaSetupName, Path.Combine(Core.InstallDir ?? string.Empty, BackupService.AgenaSetupName)
            };
            // A trailing separator would escape the closing quote.
            Process.Start(restorer, string.Join(" ", args.Select(a => "\"" + a.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + "\"")));
            // The program closes right after the launch. True means the restorer was started, not
            // that the restore succeeded. If Process.Start throws, the close is never reached.
            Core.Close(CoreCloseMode.Force);
            return true;
        }

        #endregion

        private SettingsState CreateRestoreState(string zipPath, string targetRoot)
        {
            return null;
        }

        private SettingsState CreateLoadState(string zipPath)
        {
            return null;
        }

        private string FormatStateInfo(SettingsState state)
        {
            return null;
        }

        private string FormatStateErrors(SettingsState state)
        {
            return null;
        }

        internal List<(string Path, DateTime Timestamp, Version Version)> ReadBackups(string path)
        {
            var backups = new List<(string Path, DateTime Timestamp, Version Version)>();
            if (!Directory.Exists(path))
                return backups;

            var processor = new BackupFileNameProcessor(Core);
            // The "*.zip" pattern can also match longer extensions, but TryParse then rejects
            // them, along with any other name it cannot parse, and those files are skipped.
            foreach (var file in Directory.GetFiles(path, "*.zip"))
            {
                DateTime timestamp;
                Version version;
                if (processor.TryParse(file, out timestamp, out version))
                    backups.Add((file, timestamp, version));
            }
            // Newest first by the timestamp in the name, not by the file's date.
            return backups.OrderByDescending(b => b.Timestamp).ToList();
        }
    }
}
