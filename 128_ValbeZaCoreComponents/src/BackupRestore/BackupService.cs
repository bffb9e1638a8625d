namespace ValbeZa.CoreComponents.BackupRestore
{
    using System;

    using ValbeZa.Plugins;
    using ValbeZa.Plugins.JobsScheduling;
    using ValbeZa.Plugins.Tasks;
    using ValbeZa.Helper;

    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;

    using Timer = System.Threading.Timer;

    internal class BackupService
    {
        /// <summary>
        /// Source name used when the service reports messages.
        /// </summary>
        public const string BackupServiceSourse = "Backup Service";

        public const string BackupDirectory = "ValbeZa Backup";

        public const string AgenaSetupName = "ValbeZaSetup.exe";

        public static string DefaultBackupDirectory;

        private readonly ICore _core;

        /// <summary>
        /// The setting is static on the zip library, so it is applied once before any backup stream
        /// is created.
        /// </summary>
        static BackupService()
        {
            // Zip entry names are written as Unicode, so backed-up file and folder names with
            // non-ASCII characters keep their spelling when the archive is read back.
            ZipStrings.UseUnicode = true;
        }

        public BackupService(ICore core)
        {
        }

        /// <summary>
        /// Progress is reported through the optional callback as a long and a float; a null
        /// callback is allowed.
        /// </summary>
        public void MakeBackup(AlroniaCancellationToken token, Action<long, float> progressCallback = null)
        {
        }

        private void ZipClientBackup(ZipOutputStream zipOutputStream, AlroniaCancellationToken token, Action<long, float> progressCallback)
        {
        }
        private void ZipFolder(ZipOutputStream zipOutputStream, BackupFolder folder, string path, AlroniaCancellationToken token, Action<long, float> progressCallback)
        {
        }

        private void ZipFiles(ZipOutputStream zipOutputStream, string sourceFilePath, string fileNameWithExtension, AlroniaCancellationToken token, Action<long, float> progressCallback)
        {
        }

        public void RefreshScheduler()
        {
        }

        /// <summary>
        /// Scheduler job that runs a backup on behalf of its owning service.
        /// </summary>
        private sealed class BackupJob : IJob
        {
            private readonly BackupService _backupService;

            public BackupJob(BackupService backupService)
            {
            }

            public void Run(IJobDescriptor jobDescriptor) { }
        }
    }
}
