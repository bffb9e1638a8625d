namespace ValbeZa.CoreComponents.Help
{
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Archivators;
    using ICSharpCode.SharpZipLib.Zip;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Gathers the support files the user selected and packs them into one zip archive.
    /// </summary>
    internal sealed class SupportDataPacker
    {
        /// <summary>
        /// The user's choices in the support dialog. Each Send flag includes or leaves out one
        /// category of files.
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
            /// <summary>
            /// The number of days of logs to include. It is paired with SendLogs.
            /// </summary>
            int SendLogsDays
            {
                get;
            }
            bool SendOrdersLogs
            {
                get;
            }
            /// <summary>
            /// The number of days of order logs to include. It is paired with SendOrdersLogs.
            /// </summary>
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
            /// <summary>
            /// Paths of extra files chosen by the user. The list may be empty.
            /// </summary>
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
            // Matches paths that end in a backslash followed by client_ or client_perf_, one or
            // more digits, and then log. Case is ignored. For example, "...\CLIENT_PERF_3.log"
            // matches, but "...\client.log" does not because it has no digits.
            ClientLogRegex = new Regex("\\\\(client|client_perf)_\\d+.log$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // This is a process-wide SharpZipLib setting. It marks entry names as Unicode so that
            // non-ASCII file names survive in the archive, and it also affects any other
            // SharpZipLib use in the process.
            ZipStrings.UseUnicode = true;
        }

        internal SupportDataPacker(ICore core, ISupportDataOption options)
        {
        }

        public Task<string> CreateZipFileAsync(CancellationToken cancellationToken)
        {
            return null;
        }
        private void AddLogFiles(List<ArchiveEntry> entries)
        {
        }
        private Task AddOrderLogsAsync(List<ArchiveEntry> entries, CancellationToken cancellationToken)
        {
            return null;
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
            return null;
        }
        private void AddConfigs(List<ArchiveEntry> entries)
        {
        }
        private void AddWorkspace(List<ArchiveEntry> entries)
        {
        }
        private void AddAttachments(List<ArchiveEntry> entries)
        {
        }
        private Task AddArchiveChunkAsync(List<ArchiveEntry> entries, int batchIndex, CancellationToken cancellationToken)
        {
            return null;
        }
        private Task WriteZipAsync(string tempFilePath, IReadOnlyCollection<ArchiveEntry> archiveEntries, CancellationToken cancellationToken)
        {
            return null;
        }
        private Task AddModifiedFilesAsync(List<ArchiveEntry> entries, int batchSize, CancellationToken cancellationToken)
        {
            return null;
        }
    }
}
