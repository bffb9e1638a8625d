#region Using Declarations

using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;

#endregion

namespace ValbeZa.Core.EnvironmentDescription
{
    /// <summary>
    /// Samples a pair of performance counters per network interface on a timer and raises usage
    /// changes.
    /// </summary>
    internal sealed class NetworkUsageStatusChecker
    {
        #region Fields

        private volatile Timer _checkTimer;
        /// <summary>
        /// Lock object guarding creation and disposal of the timer, so Start and Stop from
        /// different threads do not leave two timers running.
        /// </summary>
        private volatile object _checkTimerMutex = new object();

        /// <summary>
        /// Each tuple pairs two counters for the same interface, one per traffic direction.
        /// </summary>
        private Tuple<PerformanceCounter, PerformanceCounter>[] _performanceCounters;

        private EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs> _handlers;

        #endregion

        #region Properties

        #region NetworkUsageChanged

        /// <summary>
        /// Exposed as a plain delegate property rather than an event, so callers can replace every
        /// subscriber by assigning it.
        /// </summary>
        public EventHandler<ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs> NetworkUsageChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion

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

                _performanceCounters = GetInterfaces();
                _checkTimer = new Timer(CheckTimerTick, null, TimeSpan.Zero, TimeSpan.FromSeconds(1));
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

                _checkTimer.Dispose();
                _checkTimer = null;
                foreach (var counters in _performanceCounters)
                {
                    counters.Item1.Dispose();
                    counters.Item2.Dispose();
                }
            }
        }

        #endregion

        #region CheckTimerTick

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckTimerTick(object state)
        {
            lock (_checkTimerMutex)
            {
                if (_checkTimer == null || _performanceCounters.Length == 0)
                    return;

                try
                {
                    OnNetworkUsageChanged(new ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs(
                        _performanceCounters.Sum(c => c.Item1.NextValue()), _performanceCounters.Sum(c => c.Item2.NextValue())));
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Unable to read the network usage counters - {0}", ex);
                }
            }
        }

        #endregion

        #region GetInterfaces

        /// <summary>
        /// Returns one counter pair per interface found; callers must handle a null or empty result
        /// when no interface exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<PerformanceCounter, PerformanceCounter>[] GetInterfaces()
        {
            // The received and sent bytes of each network interface the machine counts (none where
            // the category does not exist).
            try
            {
                return new PerformanceCounterCategory("Network Interface").GetInstanceNames()
                    .Select(name => Tuple.Create(new PerformanceCounter("Network Interface", "Bytes Received/sec", name, true),
                                                 new PerformanceCounter("Network Interface", "Bytes Sent/sec", name, true)))
                    .ToArray();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Unable to create the network usage counters - {0}", ex);
                return new Tuple<PerformanceCounter, PerformanceCounter>[0];
            }
        }

        #endregion

        #region OnNetworkUsageChanged

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNetworkUsageChanged(ValbeZa.Plugins.ValbeZaEnvironment.NetworkUsageEventArgs e)
        {
            NetworkUsageChanged?.Invoke(this, e);
        }

        #endregion

        #endregion
    }
}
