using System.Runtime.CompilerServices;
namespace App.Probing
{
    internal class InliningProbe
    {
        private static bool probed;

        /// <summary>
        /// NoInlining keeps an actual call to this empty method wherever it is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Probe()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InliningProbe()
        {
        }
    }
}
