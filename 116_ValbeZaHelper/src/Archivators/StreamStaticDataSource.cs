/*
 * Gives SharpZipLib the wrapped stream as an entry's data source, the same one on every GetSource
 * call.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ValbeZa.Helper.Archivators
{
	public sealed class StreamStaticDataSource : IStaticDataSource
	{
		private readonly Stream stream;

		public StreamStaticDataSource(Stream stream)
			=> this.stream = stream;

		public Stream GetSource()
			=> this.stream;
	}
}
