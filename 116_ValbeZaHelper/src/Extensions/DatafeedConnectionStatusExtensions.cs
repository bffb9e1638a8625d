/*
 * Treats Disconnected and Reconnecting as states where a reconnect may go ahead; every other
 * status returns false.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Extensions
{
    public static class DatafeedConnectionStatusExtensions
    {
        public static bool IsDisconnectedOrReconnecting(this DatafeedConnectionStatus status)
        {
            return status == DatafeedConnectionStatus.Disconnected || status == DatafeedConnectionStatus.Reconnecting;
        }
    }
}
