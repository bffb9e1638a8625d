/*
 * Provides a static method and a constructor that do nothing, and NoInlining keeps each one a real
 * call.
 */
namespace Stubs
{
    using System.Runtime.CompilerServices;

    internal class EmptyHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DoNothing()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmptyHelper()
        {
        }
    }
}
