using System;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Type of comparasion for ZendaRiaConnectionStatus
    /// </summary>
    public static class ZendaRiaConnectionStatusExt
    {
        /// <summary>
        /// Checks if status of connection to the server is Connected
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static bool IsConnected(this ZendaRiaConnectionStatus status)
        {
            // Only the Connected value counts; every other status is false.
            return status == ZendaRiaConnectionStatus.Connected;
        }
    }
}
