/*
 * Source of two events: ping status changes and network usage changes.
 */
using System;

namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public interface IEnvironmentNetworkStatus
    {
        event EventHandler<PingStatusEventArgs> PingStatusChanged;

        event EventHandler<NetworkUsageEventArgs> NetworkUsageChanged;
    }
}
