/*
 * Bundles what one archive write needs: an output stream, a description, a password and the
 * entries, all fixed at construction and exposed read-only. It owns the stream and the entries.
 * Dispose closes the stream and disposes each entry, which for a TempFileArchiveEntry also deletes
 * its file.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Archivators
{
    public class ArchiveDefinition : System.IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArchiveDefinition(Stream archiveOutStream, string description, string password, IEnumerable<ArchiveEntry> entries)
        {
            this.archiveOutStream = archiveOutStream;
            this.description = description;
            this.password = password;
            this.entries = entries;
        }

        public Stream ArchiveOutStream
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return archiveOutStream; }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return description; }
        }

        public string Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return password; }
        }

        public IEnumerable<ArchiveEntry> Entries
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return entries; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            archiveOutStream?.Dispose();
            // A null Entries is swapped for an empty array so Dispose still completes. An entry
            // whose Dispose throws stops the loop, and later entries stay undisposed.
            foreach (var entry in entries ?? new ArchiveEntry[0])
                entry.Dispose();
        }

        #region Constants and variables

        readonly Stream archiveOutStream;

        readonly string description;
        readonly string password;

        readonly IEnumerable<ArchiveEntry> entries;

        #endregion
    }
}
