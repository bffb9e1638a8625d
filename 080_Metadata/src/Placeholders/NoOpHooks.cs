using System.Runtime.CompilerServices;

namespace Placeholders
{
    internal class NoOpHooks
    {
        /// <summary>
        /// Marked no-inlining so every caller makes a real call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Warmup()
        {
        }

        private static bool initialized;
    }
}
