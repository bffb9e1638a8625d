#region Using Declarations

using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;

#endregion

namespace ValbeZa.Core.EnvironmentDescription
{
    /// <summary>
    /// Decides whether the internet is reachable by pinging a fixed set of public DNS servers on a
    /// timer, and reports round-trip time and availability.
    /// </summary>
    internal sealed class PingStatusChecker
    {
        #region Events

        public event EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs> PingStatusChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                _pingStatusChangedEventHandler += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                _pingStatusChangedEventHandler -= value;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The first block is tried first; the second block holds another address from each
        /// provider, so one operator going down does not read as the network being offline.
        /// </summary>
        private static readonly IPAddress[] ipAddresses = new[]
        {
            // https://en.wikipedia.org/wiki/Public_recursive_name_server
            IPAddress.Parse("8.8.8.8"), // Google public DNS 
            
            // https://en.wikipedia.org/wiki/Root_name_server
            // https://projects.csail.mit.edu/root/root-servers.html
            IPAddress.Parse("199.7.83.42"), // (l-root) ICANN
            IPAddress.Parse("192.36.148.17"), // (i-root) Netnod
            
            // Second block:
            IPAddress.Parse("8.8.4.4"), // Google Public DNS 2
            IPAddress.Parse("199.7.91.13"), // (d-root) University of Maryland College Park, MD US 
            IPAddress.Parse("192.58.128.30"), // (j-root) VeriSign, Inc. Dulles, VA US 
        };

        /// <summary>
        /// The addresses pinged: the "PingAddresses" setting of the program's configuration (addresses
        /// separated by commas), which points runs and tests at this machine; else the list above.
        /// </summary>
        internal static IPAddress[] Addresses = ReadAddresses(System.Configuration.ConfigurationManager.AppSettings["PingAddresses"]) ?? ipAddresses;

        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(5);
        private const int PingTimeoutMs = 3000;

        private volatile Timer _checkTimer;
        private volatile object _checkTimerMutex = new object();
        /// <summary>
        /// Set while the OS reports no network, so timer ticks skip pinging instead of reporting
        /// timeouts.
        /// </summary>
        private volatile bool _networkAvailabilityOfflineLock;
        /// <summary>
        /// Tick counter, used to rotate through the address list rather than hitting one server
        /// every time.
        /// </summary>
        private int _timerTick;

        private EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs> _pingStatusChangedEventHandler;

        #endregion

        #region Methods

        #region Start

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            lock (_checkTimerMutex)
            {
                if (_checkTimer != null)
                    return;

                NetworkChange.NetworkAvailabilityChanged += NetworkAvailabilityChanged;
                NetworkChange.NetworkAddressChanged += NetworkAddressChanged;
                _networkAvailabilityOfflineLock = !IsLocalNetworkAvailable(null);
                _checkTimer = new Timer(CheckTimerTick, null, TimeSpan.Zero, CheckInterval);
            }
        }

        #endregion

        #region Stop

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            lock (_checkTimerMutex)
            {
                if (_checkTimer == null)
                    return;

                NetworkChange.NetworkAvailabilityChanged -= NetworkAvailabilityChanged;
                NetworkChange.NetworkAddressChanged -= NetworkAddressChanged;
                _checkTimer.Dispose();
                _checkTimer = null;
            }
        }

        #endregion

        #region NetworkAvailabilityChanged

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            var isAvailable = e?.IsAvailable ?? IsLocalNetworkAvailable(null);
            _networkAvailabilityOfflineLock = !isAvailable;
            if (isAvailable)
                IsDnsAccessible(TimeSpan.Zero);
            else
                OnErrorOccured(new PingException("The network is not available."));
        }

        #endregion

        #region NetworkAddressChanged

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NetworkAddressChanged(object sender, EventArgs e)
        {
            NetworkAvailabilityChanged(sender, null);
        }

        #endregion

        #region CheckTimerTick

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void CheckTimerTick(object state)
        {
            if (_networkAvailabilityOfflineLock)
                return;

            try
            {
                using (var ping = new Ping())
                {
                    var reply = await ping.SendPingAsync(GetStableIPAddress(), PingTimeoutMs);
                    OnStatusChanged(reply.RoundtripTime, reply.Status == IPStatus.Success);
                }
            }
            catch (Exception ex)
            {
                OnErrorOccured(ex);
            }
        }

        #endregion

        #region OnStatusChanged

        /// <summary>
        /// Elapsed is the round-trip time in milliseconds and only has meaning when
        /// isAddressAvailable is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStatusChanged(long elapsed, bool isAddressAvailable)
        {
            if (isAddressAvailable)
                _pingStatusChangedEventHandler?.Invoke(this, new ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs(TimeSpan.FromMilliseconds(elapsed)));
            else
                OnErrorOccured(new PingException("No answer to the ping."));
        }

        #endregion

        #region IsLocalNetworkAvailable

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLocalNetworkAvailable(object state)
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        #endregion

        #region IsDnsAccessible

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IsDnsAccessible(TimeSpan delay)
        {
            lock (_checkTimerMutex)
                _checkTimer?.Change(delay, CheckInterval);
        }

        #endregion
        
        #region OnErrorOccured
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnErrorOccured(Exception ex)
        {
            _pingStatusChangedEventHandler?.Invoke(this, new ValbeZa.Plugins.ValbeZaEnvironment.PingStatusEventArgs(ex));
        }

        #endregion

        #region GetStableIPAddress
        
        /// <summary>
        /// Picks the next address to ping, so consecutive checks spread load across the listed
        /// servers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IPAddress GetStableIPAddress()
        {
            var addresses = Addresses;
            return addresses[(int)((uint)(Interlocked.Increment(ref _timerTick) - 1) % addresses.Length)];
        }
        #endregion

        private static IPAddress[] ReadAddresses(string setting)
        {
            if (string.IsNullOrWhiteSpace(setting))
                return null;

            return setting.Split(',').Select(a => IPAddress.Parse(a.Trim())).ToArray();
        }
        
        #endregion
    }
}
