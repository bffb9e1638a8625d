using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Archivators
{
    public class TempFileArchiveEntry : FileArchiveEntry
    {
        /// <summary>
        /// Deletes the temporary file as well as releasing the stream, so call it only once the
        /// archive has been written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
        }

        #region Constants and variables

        readonly string tempFileAbsolutePath;
        #endregion   
    }
}
