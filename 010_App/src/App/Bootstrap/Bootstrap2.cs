/*
 * Holds an empty static Initialize method and an empty constructor, both marked NoInlining so each
 * call stays a real call.
 */
using System.Runtime.CompilerServices;

namespace App.Bootstrap
{
    internal class Bootstrap2
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public Bootstrap2()
        {
        }

        private static bool initialized;
    }
}
