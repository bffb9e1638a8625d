/*
 * Declares a static flag and members with empty bodies, so calling Initialize or the constructor
 * changes no state.
 */
using System.Runtime.CompilerServices;

namespace Stubs
{
    internal class PlaceholderHolder
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceholderHolder()
        {
        }
    }
}
