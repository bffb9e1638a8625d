/*
 * Builds a single support zip from files chosen through an ISupportDataOption. CreateZipFileAsync
 * runs each enabled step in a fixed order, and every step appends ArchiveEntry items to one shared
 * list. Directories are first zipped into a per-call temporary folder, and WriteZipAsync then
 * streams every listed entry into the final zip. A finally block disposes the entries and deletes
 * that temporary folder, so the final zip is written outside it.
 */
namespace ValbeZa.CoreComponents.Help
{
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Archivators;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed class SupportDataPacker
    {
        /// <summary>
        /// Each Send flag turns on one packing step, the two Days values give the age window for
        /// AddRecentFiles, and AttachmentsToSend lists extra file paths.
        /// </summary>
        internal interface ISupportDataOption
        {
            //
            // Properties
            //
            bool SendLogs
            {
                get;
            }
            int SendLogsDays
            {
                get;
            }
            bool SendOrdersLogs
            {
                get;
            }
            int SendOrdersLogsDays
            {
                get;
            }
            bool SendActiveWorkspace
            {
                get;
            }
            bool SendCurrentOpenInstruments
            {
                get;
            }
            bool SendConfigs
            {
                get;
            }
            bool SendUserDirectory
            {
                get;
            }
            bool SendDataDirectory
            {
                get;
            }
            List<string> AttachmentsToSend
            {
                get;
            }
        }
        //
        // Fields
        //
        private static readonly Regex ClientLogRegex;

        private readonly ICore core;

        private readonly ISupportDataOption options;

        //
        // Constructors
        //
        static SupportDataPacker()
        {
            ClientLogRegex = new Regex("\\\\(client|client_perf)_\\d+.log$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // SharpZipLib writes entry names as UTF-8 so non-ASCII file names survive; the setting
            // is process-wide and is made once here.
            ZipStrings.UseUnicode = true;
        }

        internal SupportDataPacker(ICore core, ISupportDataOption options)
        {
            this.core = core;
            this.options = options;
        }

        /// <summary>
        /// Packs the chosen files into a zip in the temporary folder and gives its path.
        /// </summary>
        public async Task<string> CreateZipFileAsync(CancellationToken cancellationToken)
        {
            var entries = new List<ArchiveEntry>();
            // The GUID suffix gives each call its own scratch folder, so two packers running at
            // once do not share the directory zips.
            var tempDirectory = Path.Combine(Path.GetTempPath(), "ValbeZaSupport_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tempDirectory);
            try
            {
                if (options.SendLogs)
                    AddLogFiles(entries);
                if (options.SendOrdersLogs)
                    await AddOrderLogsAsync(entries, cancellationToken);
                if (options.SendConfigs)
                    AddConfigs(entries);
                if (options.SendActiveWorkspace)
                    AddWorkspace(entries);
                if (options.SendUserDirectory)
                    await AddZippedDirectoryAsync(entries, core.GetUserDirectory(), tempDirectory, Path.Combine(tempDirectory, "UserDirectory.zip"), "UserDirectory.zip", cancellationToken);
                if (options.SendDataDirectory)
                    await AddZippedDirectoryAsync(entries, core.GetDataDirectory(), tempDirectory, Path.Combine(tempDirectory, "DataDirectory.zip"), "DataDirectory.zip", cancellationToken);
                // Attachments are added on every call, whatever the flags say.
                AddAttachments(entries);
                // The zip goes to the temp root, not the scratch folder, so the finally block does
                // not delete it; two calls in the same second get the same name and File.Create
                // overwrites the first.
                var zipFilePath = Path.Combine(Path.GetTempPath(), "SupportData_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip");
                await WriteZipAsync(zipFilePath, entries, cancellationToken);
                return zipFilePath;
            }
            finally
            {
                // This runs on success, failure and cancellation alike, disposing entries before
                // their scratch folder is removed.
                foreach (var entry in entries)
                    entry.Dispose();
                Directory.Delete(tempDirectory, true);
            }
        }

        /// <summary>
        /// The log files of the last SendLogsDays days; the client logs by their number.
        /// </summary>
        private void AddLogFiles(List<ArchiveEntry> entries)
        {
            // The logs directory is split by the "Orders" name prefix, so plain logs and order
            // logs never overlap and each set has its own day window.
            AddRecentFiles(entries, core.GetLogsDirectory(), "Logs", options.SendLogsDays, file => !file.Name.StartsWith("Orders", StringComparison.OrdinalIgnoreCase));
        }
        private Task AddOrderLogsAsync(List<ArchiveEntry> entries, CancellationToken cancellationToken)
        {
            AddRecentFiles(entries, core.GetLogsDirectory(), "OrdersLogs", options.SendOrdersLogsDays, file => file.Name.StartsWith("Orders", StringComparison.OrdinalIgnoreCase));
            return Task.CompletedTask;
        }
        private static void AddRecentFiles(List<ArchiveEntry> entries, string directory, string archiveFolder, int days, Func<FileInfo, bool> filter)
        {
            if (!Directory.Exists(directory))
                return;
            // With days = 7, since is now minus seven days. Callers pass int.MaxValue / 2 (about
            // 1.07 billion days), which exceeds the roughly 739,000 days since DateTime.MinValue,
            // so since falls back to MinValue and every file matches without AddDays overflowing.
            var since = days < (DateTime.Now - DateTime.MinValue).TotalDays ? DateTime.Now.AddDays(-days) : DateTime.MinValue;
            foreach (var file in new DirectoryInfo(directory).GetFiles("*", SearchOption.AllDirectories).Where(f => f.LastWriteTime >= since && filter(f)))
                entries.Add(new FileArchiveEntry(archiveFolder + "/" + file.FullName.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/'), file.FullName));
        }
        private Task AddDatabaseAsync(List<ArchiveEntry> entries, CancellationToken cancellationToken)
        {
            return null;
        }
        private Task CreateDatabaseSnapshotAsync(string dbFileSnapshot)
        {
            return null;
        }
        private Task AddZippedDirectoryAsync(List<ArchiveEntry> entries, string sourceDirectory, string tempDirectory, string zipFilePath, string archiveName, CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                if (!Directory.Exists(sourceDirectory))
                    return;
                // Recurses into subfolders with no file filter, so the whole directory is packed
                // before cancellation is checked; the token passed to Task.Run only prevents a
                // start that has not happened yet.
                new FastZip().CreateZip(zipFilePath, sourceDirectory, true, null);
                cancellationToken.ThrowIfCancellationRequested();
                entries.Add(new TempFileArchiveEntry(archiveName, zipFilePath));
            }, cancellationToken);
        }
        private void AddConfigs(List<ArchiveEntry> entries)
        {
            AddRecentFiles(entries, Path.Combine(core.GetUserDirectory(), "Settings"), "Configs", int.MaxValue / 2, file => true);
        }
        private void AddWorkspace(List<ArchiveEntry> entries)
        {
            AddRecentFiles(entries, Path.Combine(core.GetUserDirectory(), "Workspaces"), "Workspaces", int.MaxValue / 2, file => true);
        }
        private void AddAttachments(List<ArchiveEntry> entries)
        {
            // Missing files are skipped and the folder part is dropped, so only the bare file name
            // appears under Attachments/.
            foreach (var attachment in options.AttachmentsToSend.Where(File.Exists))
                entries.Add(new FileArchiveEntry("Attachments/" + Path.GetFileName(attachment), attachment));
        }
        private Task AddArchiveChunkAsync(List<ArchiveEntry> entries, int batchIndex, CancellationToken cancellationToken)
        {
            return null;
        }
        private Task WriteZipAsync(string tempFilePath, IReadOnlyCollection<ArchiveEntry> archiveEntries, CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                using (var zip = new ZipOutputStream(File.Create(tempFilePath)))
                {
                    foreach (var entry in archiveEntries)
                    {
                        // A cancel stops the write between entries; the exception goes up through
                        // CreateZipFileAsync, whose finally still cleans up.
                        cancellationToken.ThrowIfCancellationRequested();
                        Stream stream;
                        try
                        {
                            // The stream is opened before PutNextEntry so that a file which
                            // vanished since listing leaves no empty entry behind in the zip.
                            stream = entry.GetStream();
                        }
                        catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
                        {
                            // A temporary file listed a moment ago (a database journal, a workspace being saved) is gone.
                            continue;
                        }
                        zip.PutNextEntry(new ZipEntry(entry.RelativePath));
                        using (stream)
                            stream.CopyTo(zip);
                        zip.CloseEntry();
                    }
                }
            }, cancellationToken);
        }
        private Task AddModifiedFilesAsync(List<ArchiveEntry> entries, int batchSize, CancellationToken cancellationToken)
        {
            return null;
        }
    }
}
