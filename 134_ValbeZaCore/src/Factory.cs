/*
 * Supplies the core's factory, whose one method returns a new archiver on every call.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Archivators;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core
{
    class Factory : ICoreFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IArchivator CreateArchivator()
        {
            return new ValbeZa.Helper.Archivators.Archivator();
        }
    }
}
