using System;
using System.IO;
using System.Collections.Generic;
using ValbeZa.Plugins.Archivators;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Helper.Archivators
{
	/// <summary>
	/// Writes and reads zip archives with SharpZipLib.
	/// </summary>
	public sealed class Archivator : IArchivator
	{
		public void Save(ArchiveDefinition def)
		{
			using ZipOutputStream zipOutputStream = def.CreateOutputArchive();
			
			// A null comment leaves the archive comment unset.
			if (def.Comment != null)
				zipOutputStream.SetComment(def.Comment);

			foreach (ArchiveEntry entry in def)
			{
				if (entry.IsDirectory)
				{
					zipOutputStream.PutNextEntry(entry.Name.CreateDirectoryEntry().SetDateTime(entry.DateTime));
				}
				else
				{
					ZipEntry zipEntry = entry.Name.CreateFileEntry().SetDateTime(entry.DateTime);
					// Lets the stored size be set ahead of writing, for entries whose size is
					// known in advance.
					if (entry.SetUnnormalizedSize)
						zipEntry.Size = entry.UnnormalizedSize;
									
					zipOutputStream.PutNextEntry(zipEntry);
					
					// Stream entries write straight into the open entry, and all other entries
					// write their Data bytes.
					if (entry.IsStreamEntry)
					{
						entry.StreamSource(zipOutputStream);
					}
					else
					{
						zipOutputStream.Write(entry.Data, 0, entry.Data.Length);
					}
				}
			}

			zipOutputStream.Flush();
		}

		/// <summary>
		/// The token only stops the work before it starts; Save itself never checks it.
		/// </summary>
		public Task SaveAsync(ArchiveDefinition def, CancellationToken? cancellationToken = null)
			=> Task.Run(() => this.Save(def), cancellationToken ?? CancellationToken.None);
		
		/// <summary>
		/// Directory names are collected so that a file entry with the same normalized name is
		/// skipped.
		/// </summary>
		internal static void Process(ArchiveEntry entry, ZipFile zipFile, ICollection<string> directories)
		{
			if (entry.IsDirectory)
			{
				directories.Add(entry.Name);
				return;
			}
			
			// The name is normalized before lookup; ReadAll and GetDateTime use that normalized
			// name.
			entry.Name = entry.Name.NormalizeName();
			if (directories.Contains(entry.Name))
				return;
			
			entry.Data = zipFile.ReadAll(entry.Name);
			entry.DateTime = zipFile.GetDateTime(entry.Name);
		}
		
		public IInputArchive Open(Stream stream)
			=> new InputArchive(new ZipFile(stream));
		
		public IInputArchive Open(Stream stream, string password)
			=> new InputArchive(new ZipFile(stream) { Password = password });
	}
}
