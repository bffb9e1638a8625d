using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Archivators
{
    /// <summary>
    /// An archive opened for reading: its entries, enumerated.
    /// </summary>
    public interface IInputArchive : IEnumerable<ArchiveEntry>, IDisposable
    {
    }
}
