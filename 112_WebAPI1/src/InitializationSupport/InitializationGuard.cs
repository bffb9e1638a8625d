/*
 * Provides an empty static Initialize method and constructor, both marked NoInlining so the JIT
 * keeps each as a real call.
 */
using System.Runtime.CompilerServices;

namespace InitializationSupport
{
    internal class InitializationGuard
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializationGuard()
        {
        }
    }
}
