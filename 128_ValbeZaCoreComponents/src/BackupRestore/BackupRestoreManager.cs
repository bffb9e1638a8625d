using System;
using System.Collections.Generic;
using System.IO;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Settings;

namespace ValbeZa.CoreComponents.BackupRestore
{
    public sealed class BackupRestoreManager : PluginBaseImpl, IBackupManager
    {
        #region Fields

        /// <summary>
        /// Kept internal so other classes in this assembly can refer to this plugin by its Id.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("16139339-BC03-4941-828C-00F9B1A948D3");

        private CtlBackup _ctrlBackup;
        private CtlRestore _ctrlRestore;

        private ValbeZaResetter _valbeZaResetter;
        private BackupService _backupService;

        #endregion

        
        #region Properties

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return null; }
        }

        public override string Description
        {
            get { return null; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Returns null rather than an empty array, so any caller that iterates the result must
        /// check for null first.
        /// </summary>
        public override Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Loaded()
        {
        }

        public void MakeBackup(BackupType type)
        {
        }

        /// <summary>
        /// Always returns true, even when no backup matches the version passed in.
        /// </summary>
        public bool TryRestoreToVersion(Version lastActivatedVersion)
        {
            return true;
        }

        private void ImportLegacyBackups()
        {
        }

        /// <summary>
        /// The constraint lets one helper create either the backup or the restore control lazily.
        /// </summary>
        private void EnsureControl<TControl>(ref TControl control, Func<TControl> factory) where TControl : AlroniaNamedControl
        {

        }

        private void InitializeToolbar()
        {
        }

        #endregion

        #region

        /// <summary>
        /// Returns root folder for backups
        /// </summary>
        internal string GetBackupsLocation()
        {
            return null;
        }

        /// <summary>
        /// Reports success for any path, including one that does not exist.
        /// </summary>
        internal bool ProcessValbeZaRestore(string backupPath)
        {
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

        /// <summary>
        /// Each tuple holds a file path together with the timestamp and version read from the
        /// backup file name.
        /// </summary>
        internal List<(string Path, DateTime Timestamp, Version Version)> ReadBackups(string path)
        {
            // Returns null rather than an empty list when no backups are found.
            return null;
        }
    }
}
