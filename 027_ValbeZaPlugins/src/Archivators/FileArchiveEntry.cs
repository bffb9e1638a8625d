/*
 * An archive entry backed by a file on disk. Each GetStream call opens the file anew for reading.
 * ArchiveEntry's default StreamSource disposes that stream after copying, because it differs from
 * the unset base stream.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Archivators
{
    public class FileArchiveEntry : ArchiveEntry
    {
        public FileArchiveEntry(string relativePath, string absoluteFilePath)
            : base(relativePath)
        {
            this.absoluteFilePath = absoluteFilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Stream GetStream()
        {
            return File.OpenRead(absoluteFilePath);
        }

        #region Constants and variables

        readonly string absoluteFilePath;
        #endregion
    }
}
