/*
 * Presents an opened zip file as a lazily read sequence of archive entries, one per zip entry, in
 * the zip's order. Each file entry carries either its bytes or a stream source bound to an input
 * stream opened on the zip. Streams opened this way are kept until Dispose, which disposes them
 * and then closes the zip file.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using ValbeZa.Plugins.Archivators;
using ICSharpCode.SharpZipLib.Zip;

namespace ValbeZa.Helper.Archivators
{
	internal sealed class InputArchive : IInputArchive
	{
		private readonly ZipFile zipFile;
		private readonly List<Stream> instatiatedStreams;

		public InputArchive(ZipFile zipFile)
		{
			this.zipFile = zipFile;
			this.instatiatedStreams = new List<Stream>();
		}

		public IEnumerator<ArchiveEntry> GetEnumerator()
		{
			// Directory names seen so far in this enumeration; Process checks later file names
			// against them.
			var directories = new List<string>();
			
			foreach (ZipEntry zipEntry in this.zipFile)
			{
				var entry = new ArchiveEntry(zipEntry.Name, null) { DateTime = zipEntry.DateTime };
				Archivator.Process(entry, this.zipFile, directories);
				
				if (!entry.IsDirectory)
				{
					if (entry.IsStreamEntry)
					{
						var fileStream = this.zipFile.GetInputStream(this.zipFile.GetEntry(entry.Name));
						this.instatiatedStreams.Add(fileStream);
						entry.StreamSource = fileStream.CopyTo;
					}
					else
					{
						entry.Data = Archivator.ReadAll(this.zipFile, entry.Name);
					}
				}
				
				yield return entry;
			}
		}
		
		IEnumerator IEnumerable.GetEnumerator()
			=> this.GetEnumerator();

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			foreach (var stream in this.instatiatedStreams)
				stream.Dispose();
			
			if (!disposing)
				return;
			
			this.zipFile.Close();
		}
	}
}
