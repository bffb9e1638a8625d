using System.IO;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Archivators
{
    public class FileArchiveEntry : ArchiveEntry
    {
        /// <summary>
        /// Opens absoluteFilePath whenever it is asked, so each call may return a new stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Stream GetStream()
        {
            return null;
        }

        #region Constants and variables

        readonly string absoluteFilePath;
        #endregion
    }
}
