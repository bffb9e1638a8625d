using System.IO;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Archivators
{
    /// <summary>
    /// Represents single archive entry (file) to put into archive\read from archive
    /// </summary>
    public class ArchiveEntry:System.IDisposable
    {
        /// <summary>
        /// The entry wraps a stream the caller supplies; GetStream hands back that stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArchiveEntry(string relativePath, Stream stream)
        {
            _relativePath = relativePath;
            _stream = stream;
        }

        /// <summary>
        /// Lets subclasses supply their stream later, for example by opening a file inside
        /// GetStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArchiveEntry(string relativePath)
        {
            _relativePath = relativePath;
        }

        public virtual string RelativePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _relativePath; }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Stream GetStream()
        {
            return _stream;
        }

        /// <summary>
        /// The entry as the archivator (116) writes and reads it: a name ending in '/' is a directory; an
        /// entry with Data writes those bytes, any other writes through StreamSource (its stream by default).
        /// </summary>
        public string Name
        {
            get { return _relativePath; }
            set { _relativePath = value; }
        }

        public bool IsDirectory => _relativePath.EndsWith("/");

        public System.DateTime DateTime { get; set; } = System.DateTime.Now;

        public byte[] Data { get; set; }

        public bool IsStreamEntry => Data == null;

        public System.Action<Stream> StreamSource
        {
            get { return _streamSource ?? CopyTo; }
            set { _streamSource = value; }
        }

        public bool SetUnnormalizedSize { get; set; }

        public long UnnormalizedSize { get; set; }

        private void CopyTo(Stream output)
        {
            var stream = GetStream();
            stream.CopyTo(output);
            if (stream != _stream)
                stream.Dispose();
        }

        private System.Action<Stream> _streamSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            _stream?.Dispose();
        }

        #region Constants and variables

        /// <summary>
        /// Protected so subclasses can set it and dispose of it.
        /// </summary>
        protected Stream _stream;
        protected string _relativePath;
        #endregion
    }
}
