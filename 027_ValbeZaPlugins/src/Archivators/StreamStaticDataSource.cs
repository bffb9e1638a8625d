/*
 * Wraps a given stream as a SharpZipLib IStaticDataSource; GetSource returns that same instance on
 * every call and never disposes it.
 */
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace ValbeZa.Plugins.Archivators
{
    public sealed class StreamStaticDataSource : IStaticDataSource
    {
        private readonly Stream _stream;

        public StreamStaticDataSource(Stream stream)
        {
            _stream = stream;
        }

        public Stream GetSource()
        {
            return _stream;
        }
    }
}
