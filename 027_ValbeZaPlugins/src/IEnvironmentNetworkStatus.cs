/*
 * Exposes only two events, ping status and network usage changes, and no properties.
 */
using System;

namespace ValbeZa.Plugins {
    public interface IEnvironmentNetworkStatus {
        event EventHandler<PingStatusEventArgs> PingStatusChanged;
        event EventHandler<NetworkUsageEventArgs> NetworkUsageChanged;
    }
}
