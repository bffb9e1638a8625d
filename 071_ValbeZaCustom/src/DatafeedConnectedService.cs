using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The datafeeds an indicator can hear connect. Every datafeed connects through the core's realtime manager,
    /// so it is the one registered source: its Connected is the manager's DatafeedConnected.
    /// </summary>
    public sealed class DatafeedConnectedService
    {
        private readonly IRealtimeManager _realtimeManager;

        private DatafeedConnectedService(IRealtimeManager realtimeManager)
        {
            _realtimeManager = realtimeManager;
        }

        /// <summary>
        /// None before the core's realtime manager is loaded.
        /// </summary>
        public static IEnumerable<DatafeedConnectedService> RegisteredFeeds
        {
            get
            {
                var realtimeManager = CoreInstanse.Current?.RealtimeManager;
                return realtimeManager == null
                    ? Enumerable.Empty<DatafeedConnectedService>()
                    : new[] { new DatafeedConnectedService(realtimeManager) };
            }
        }

        public event EventHandler<DatafeedConnectedEventArgs> Connected
        {
            add { _realtimeManager.DatafeedConnected += value; }
            remove { _realtimeManager.DatafeedConnected -= value; }
        }
    }
}
