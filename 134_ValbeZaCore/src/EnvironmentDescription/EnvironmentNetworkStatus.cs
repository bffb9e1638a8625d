#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

#endregion

namespace ValbeZa.Core.EnvironmentDescription
{
    /// <summary>
    /// Wraps the ping and network-usage checkers and republishes their events to plugins through
    /// this class's own events.
    /// </summary>
    internal sealed class EnvironmentNetworkStatus : ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentNetworkStatus, IDisposable
    {
        #region Fields

        /// <summary>
        /// Subscriptions made through this interface are kept here alongside the event, so they can
        /// be detached on dispose.
        /// </summary>
        private readonly List<EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs>> _pingStatusChangedHandlers;
        private readonly PingStatusChecker _pingStatusChecker;

        private readonly List<EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs>> _networkUsageChangedHandlers;
        private readonly NetworkUsageStatusChecker _networkUsageChecker;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnvironmentNetworkStatus(ValbeZa.Plugins.ICore core)
        {
            _pingStatusChangedHandlers = new List<EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs>> { PingStatusChangedHandler };
            _networkUsageChangedHandlers = new List<EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs>> { NetworkUsageChangedHandler };

            _pingStatusChecker = new PingStatusChecker();
            _pingStatusChangedHandlers.ForEach(h => _pingStatusChecker.PingStatusChanged += h);
            _pingStatusChecker.Start();

            _networkUsageChecker = new NetworkUsageStatusChecker();
            _networkUsageChangedHandlers.ForEach(h => _networkUsageChecker.NetworkUsageChanged += h);
            _networkUsageChecker.Start();
        }

        #endregion

        #region IEnvironmentNetworkStatus Implementation

        #region PingStatusChanged

        public event EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs> PingStatusChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PingStatusChangedHandler(object sender, ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null reference.
            var pingStatusChangedHandler = this.PingStatusChanged;
            pingStatusChangedHandler?.Invoke(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPingStatusChanged(ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs e)
        {
            PingStatusChangedHandler(this, e);
        }

        #endregion

        #region NetworkUsageChanged

        public event EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs> NetworkUsageChanged;

        /// <summary>
        /// Forwards a checker's usage event with the original sender, so subscribers see the
        /// checker rather than this wrapper as the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NetworkUsageChangedHandler(object sender, ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs e)
        {
            var networkUsageChanged = this.NetworkUsageChanged;
            networkUsageChanged?.Invoke(sender, e);
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Disposal should detach from both checkers so they do not keep this object reachable
        /// after it is released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            _pingStatusChecker.Stop();
            _pingStatusChangedHandlers.ForEach(h => _pingStatusChecker.PingStatusChanged -= h);

            _networkUsageChecker.Stop();
            _networkUsageChangedHandlers.ForEach(h => _networkUsageChecker.NetworkUsageChanged -= h);
        }

        #endregion

        #endregion
    }
}
