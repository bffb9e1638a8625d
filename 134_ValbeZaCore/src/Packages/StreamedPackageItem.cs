/*
 * Wraps an open stream as a package item, with its Id taken from the entry name or the file
 * stream's path.
 */
using System.IO;

namespace ValbeZa.Core.Packages
{
    internal class StreamedPackageItem : PackageItem
    {
        private readonly Stream _stream;

        public StreamedPackageItem(Stream stream)
        {
            _stream = stream;
            Id = (stream as FileStream)?.Name ?? "completely-unnamed-stream.null";
        }

        public StreamedPackageItem(string entry, Stream stream)
        {
            Id = entry;
            _stream = stream;
        }

        public override Stream GetStream()
        {
            // The stream is rewound on each call so that every reader starts at the beginning,
            // which means the stream must be seekable.
            _stream.Position = 0;
            return _stream;
        }
    }
}
