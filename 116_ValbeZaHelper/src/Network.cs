/*
 * Offers one static helper that returns a TCP port number as an int.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper
{
    public static class Network
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int AvailableTcpPort()
        {
            return default(int);
        }
    }
}
