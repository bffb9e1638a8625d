#region Using Declarations

using System;
using System.Diagnostics;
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
        private volatile object _checkTimerMutex;

        /// <summary>
        /// Each tuple pairs two counters for the same interface, one per traffic direction.
        /// </summary>
        private Tuple<PerformanceCounter, PerformanceCounter>[] _performanceCounters;

        private EventHandler<Plugins.ValbeZaEnvironment.NetworkUsageEventArgs> _handlers;

        #endregion

        #region Properties

        #region NetworkUsageChanged

        /// <summary>
        /// Exposed as a plain delegate property rather than an event, so callers can replace every
        /// subscriber by assigning it.
        /// </summary>
        public EventHandler<Plugins.ValbeZaEnvironment.NetworkUsageEventArgs> NetworkUsageChanged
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
        }

        #endregion

        #region Stop

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
        }

        #endregion

        #region CheckTimerTick

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckTimerTick(object state)
        {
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
            return null;
        }

        #endregion

        #region OnNetworkUsageChanged

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNetworkUsageChanged(Plugins.ValbeZaEnvironment.NetworkUsageEventArgs e)
        {
        }

        #endregion

        #endregion
    }
}
