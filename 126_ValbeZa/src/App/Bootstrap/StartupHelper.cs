/*
 * Defines a helper whose static method and constructor do nothing; NoInlining keeps calls to them
 * as real calls.
 */
namespace App.Bootstrap
{
    using System.Runtime.CompilerServices;

    internal class StartupHelper
    {
        private static bool initialized;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WarmUp() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupHelper()
        {
        }
    }
}
