/*
 * Declares an empty static Initialize method and an empty constructor, both marked NoInlining so
 * calls to them stay real calls.
 */
using System.Runtime.CompilerServices;

namespace Bootstrap
{
    internal class Initializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Initializer()
        {
        }
    }
}
