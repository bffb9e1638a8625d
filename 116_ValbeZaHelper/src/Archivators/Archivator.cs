/*
 * Writes archive definitions into zip streams and opens zip streams as input archives, through
 * SharpZipLib. Save takes the definition's entries in order and writes a header for each. A file
 * entry's bytes then come from a byte array or from a callback that writes into the zip stream.
 * InputArchive also uses Process and ReadAll while it enumerates, and Process collects directory
 * names across one enumeration.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ValbeZa.Plugins.Archivators;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Helper.Archivators
{
	public sealed class Archivator : IArchivator
	{
		public void Save(ArchiveDefinition def)
		{
			using ZipOutputStream zipOutputStream = new ZipOutputStream(def.ArchiveOutStream) { Password = def.Password };
			
			if (def.Description != null)
				zipOutputStream.SetComment(def.Description);

			foreach (ArchiveEntry entry in def.Entries)
			{
				if (entry.IsDirectory)
				{
					zipOutputStream.PutNextEntry(new ZipEntry(entry.Name) { DateTime = entry.DateTime });
				}
				else
				{
					// Only file names are cleaned; directory names are written as given.
					ZipEntry zipEntry = new ZipEntry(ZipEntry.CleanName(entry.Name)) { DateTime = entry.DateTime };
					if (entry.SetUnnormalizedSize)
						zipEntry.Size = entry.UnnormalizedSize;
									
					zipOutputStream.PutNextEntry(zipEntry);
					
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
		/// The token can stop Save only before it starts running.
		/// </summary>
		public Task SaveAsync(ArchiveDefinition def, CancellationToken? cancellationToken = null)
			=> Task.Run(() => this.Save(def), cancellationToken ?? CancellationToken.None);
		
		/// <summary>
		/// A cleaned file name already listed as a directory is skipped, and its bytes and time are
		/// left unread.
		/// </summary>
		internal static void Process(ArchiveEntry entry, ZipFile zipFile, ICollection<string> directories)
		{
			if (entry.IsDirectory)
			{
				directories.Add(entry.Name);
				return;
			}
			
			entry.Name = ZipEntry.CleanName(entry.Name);
			if (directories.Contains(entry.Name))
				return;
			
			entry.Data = ReadAll(zipFile, entry.Name);
			entry.DateTime = zipFile.GetEntry(entry.Name).DateTime;
		}
		
		/// <summary>
		/// The bytes of the named entry.
		/// </summary>
		internal static byte[] ReadAll(ZipFile zipFile, string name)
		{
			using var input = zipFile.GetInputStream(zipFile.GetEntry(name));
			var output = new MemoryStream();
			input.CopyTo(output);
			return output.ToArray();
		}

		public IInputArchive Open(Stream stream)
			=> new InputArchive(new ZipFile(stream));
		
		public IInputArchive Open(Stream stream, string password)
			=> new InputArchive(new ZipFile(stream) { Password = password });
	}
}
