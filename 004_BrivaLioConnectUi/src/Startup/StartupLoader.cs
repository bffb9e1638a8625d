/*
 * Defines a stateless loader class whose constructor performs no work.
 */
using System.Runtime.CompilerServices;

namespace Startup
{
    internal class StartupLoader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupLoader()
        {
        }
    }
}
