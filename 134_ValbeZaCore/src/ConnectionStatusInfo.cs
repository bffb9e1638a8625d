using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core
{
    /// <summary>
    /// Reads the main service's connection status.
    /// </summary>
    internal static class ConnectionStatusInfo
    {
        public static StatusSeverity GetSeverity(TelteNorConnectionStatus status)
        {
            switch (status)
            {
                case TelteNorConnectionStatus.Connected:
                    return StatusSeverity.Success;
                case TelteNorConnectionStatus.Connecting:
                case TelteNorConnectionStatus.Reconnecting:
                case TelteNorConnectionStatus.Disconnecting:
                    return StatusSeverity.Pending;
                default:
                    return StatusSeverity.Failure;
            }
        }
    }
}
