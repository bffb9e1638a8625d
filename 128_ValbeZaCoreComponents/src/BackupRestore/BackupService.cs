/*
 * Packs the core's data and user folders, plus the setup program if it sits in the install
 * directory, into one zip archive under the backup directory, reporting progress by bytes written.
 * MakeBackup creates the archive and hands its zip stream to ZipClientBackup. That method first
 * totals the size of every file in the folders. It then walks each folder through ZipFolder, which
 * recurses and writes each file through ZipFiles. _totalBytes and _doneBytes are reset at the
 * start of each run and shared by these methods during it.
 */
namespace ValbeZa.CoreComponents.BackupRestore
{
    using System;
    using System.IO;

    using ValbeZa.Plugins;
    using ValbeZa.Plugins.JobsScheduling;
    using ValbeZa.Plugins.Tasks;
    using ValbeZa.Helper;

    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;

    using Timer = System.Threading.Timer;

    internal class BackupService
    {
        public const string BackupServiceSourse = "Backup Service";

        public const string BackupDirectory = "ValbeZa Backup";

        public const string AgenaSetupName = "ValbeZaSetup.exe";

        /// <summary>
        /// Shared by all instances; a constructor fills it only while it is still null, so a value
        /// set beforehand is kept.
        /// </summary>
        public static string DefaultBackupDirectory;

        private readonly ICore _core;

        private long _totalBytes;
        private long _doneBytes;

        static BackupService()
        {
            // Runs once per process before the class is first used, so every entry name any
            // instance writes is stored as Unicode rather than in the default code page.
            ZipStrings.UseUnicode = true;
        }

        public BackupService(ICore core)
        {
            _core = core;
            if (DefaultBackupDirectory == null)
                DefaultBackupDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), BackupDirectory);
        }

        /// <summary>
        /// The folders a backup holds, each under its group name; the restorer (BackupRestorer.exe) maps them back.
        /// </summary>
        internal BackupFolder[] GetFolders()
        {
            return new[] { new BackupFolder(BackupFolder.DataGroup, _core.GetDataDirectory()), new BackupFolder(BackupFolder.UserGroup, _core.GetUserDirectory()) };
        }

        /// <summary>
        /// Returns the full path of the new archive. The token may be null, and progressCallback
        /// receives bytes done and percent after each file.
        /// </summary>
        public string MakeBackup(AlroniaCancellationToken token, Action<long, float> progressCallback = null)
        {
            Directory.CreateDirectory(DefaultBackupDirectory);
            var zipPath = Path.Combine(DefaultBackupDirectory, new BackupFileNameProcessor(_core).GenerateName());
            try
            {
                using (var zipOutputStream = new ZipOutputStream(File.Create(zipPath)))
                    ZipClientBackup(zipOutputStream, token, progressCallback);
                return zipPath;
            }
            catch (Exception ex)
            {
                // The using block has already disposed the zip stream, so the file is closed and
                // can be removed; this also covers cancellation.
                File.Delete(zipPath);
                _core.Log.InfoException(BackupServiceSourse, Properties.Resources.Str_BackupService_BackupCreateFailed, ex);
                throw;
            }
        }

        private void ZipClientBackup(ZipOutputStream zipOutputStream, AlroniaCancellationToken token, Action<long, float> progressCallback)
        {
            var folders = GetFolders();
            // Totals are counted before any writing so each progress report can give a percent of
            // the whole; folders that do not exist add nothing.
            _doneBytes = 0;
            _totalBytes = 0;
            foreach (var folder in folders)
                if (Directory.Exists(folder.Path))
                    foreach (var file in Directory.GetFiles(folder.Path, "*", SearchOption.AllDirectories))
                        _totalBytes += new FileInfo(file).Length;

            foreach (var folder in folders)
                if (Directory.Exists(folder.Path))
                    ZipFolder(zipOutputStream, folder, folder.Path, token, progressCallback);

            // The installer is kept at the archive's root, where the restorer looks for it.
            var setupPath = Path.Combine(_core.InstallDir ?? string.Empty, AgenaSetupName);
            if (File.Exists(setupPath))
                ZipFiles(zipOutputStream, setupPath, AgenaSetupName, token, progressCallback);
        }
        private void ZipFolder(ZipOutputStream zipOutputStream, BackupFolder folder, string path, AlroniaCancellationToken token, Action<long, float> progressCallback)
        {
            foreach (var file in Directory.GetFiles(path))
            {
                // Entry names are relative to the folder root, not the current subdirectory: with
                // folder.Path C:\Data and file C:\Data\sub\a.txt the entry is folder.Name +
                // "/sub/a.txt".
                var relative = file.Substring(folder.Path.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                ZipFiles(zipOutputStream, file, folder.Name + "/" + relative.Replace('\\', '/'), token, progressCallback);
            }

            foreach (var directory in Directory.GetDirectories(path))
            {
                // A backup folder kept inside the backed-up folders is not packed into the next backup.
                if (string.Equals(Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(DefaultBackupDirectory).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                    continue;
                // The same folder is passed down so its root stays the base for every entry name.
                ZipFolder(zipOutputStream, folder, directory, token, progressCallback);
            }
        }

        private void ZipFiles(ZipOutputStream zipOutputStream, string sourceFilePath, string fileNameWithExtension, AlroniaCancellationToken token, Action<long, float> progressCallback)
        {
            // Checked once per file before its entry starts, so a file already being copied is
            // finished first.
            if (token != null && token.IsCancellationRequested)
                throw new OperationCanceledException();

            var fileInfo = new FileInfo(sourceFilePath);
            zipOutputStream.PutNextEntry(new ZipEntry(ZipEntry.CleanName(fileNameWithExtension)) { DateTime = fileInfo.LastWriteTime, Size = fileInfo.Length });
            // FileShare.ReadWrite lets a file that another handle has open for writing still be
            // read.
            using (var stream = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                StreamUtils.Copy(stream, zipOutputStream, new byte[4096]);
            zipOutputStream.CloseEntry();

            _doneBytes += fileInfo.Length;
            if (progressCallback != null)
                progressCallback(_doneBytes, _totalBytes == 0 ? 100f : _doneBytes * 100f / _totalBytes);
        }

        public void RefreshScheduler()
        {
        }

        private sealed class BackupJob : IJob
        {
            private readonly BackupService _backupService;

            public BackupJob(BackupService backupService)
            {
                _backupService = backupService;
            }

            /// <summary>
            /// Runs with no token and no callback, so any exception from MakeBackup reaches the
            /// caller of Run.
            /// </summary>
            public void Run(IJobDescriptor jobDescriptor) { _backupService.MakeBackup(null); }
        }
    }
}
