/*
 * A file entry whose file is temporary. Disposing it disposes the base entry and then deletes the
 * file.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Archivators
{
    public class TempFileArchiveEntry : FileArchiveEntry
    {
        public TempFileArchiveEntry(string relativePath, string tempFileAbsolutePath)
            : base(relativePath, tempFileAbsolutePath)
        {
            this.tempFileAbsolutePath = tempFileAbsolutePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            base.Dispose();
            // File.Delete does nothing if the file is already gone, but may throw while a stream
            // from GetStream is still open on it.
            System.IO.File.Delete(tempFileAbsolutePath);
        }

        #region Constants and variables

        readonly string tempFileAbsolutePath;
        #endregion   
    }
}
