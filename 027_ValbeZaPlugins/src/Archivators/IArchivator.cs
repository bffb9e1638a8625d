/*
 * Saves an ArchiveDefinition, either blocking or as a Task with optional cancellation, and opens a
 * stream as an input archive, with or without a password.
 */
using System.Threading;
using System.Threading.Tasks;
using System.IO;

namespace ValbeZa.Plugins.Archivators
{
    public interface IArchivator
    {
        void Save(ArchiveDefinition def);

        Task SaveAsync(ArchiveDefinition def, CancellationToken? cancellationToken = null);

        IInputArchive Open(Stream stream);

        IInputArchive Open(Stream stream, string password);
    }
}
