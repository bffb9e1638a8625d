using System;
using System.Collections;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA {
    /// <summary>
    /// The connection and manager look-ups the QUAREVIA manager calls: a connection's custom
    /// properties are kept in its datafeed parameters under the owner's id, and a datafeed is found
    /// by its type name among the connected feeds of this manager.
    /// </summary>
    internal static class ManagerExtensions {
        public static IList GetCustomProperties(this AccountConnection connection, Guid ownerId) {
            object value;
            return connection.DatafeedParameters != null && connection.DatafeedParameters.TryGetValue(ownerId.ToString(), out value) && value != null ? new[] { value } : null;
        }

        public static IDatafeed GetDatafeedByName(this DatafeedManagerBase manager, String typeName) {
            return manager.Core?.RealtimeManager?.ConnectedConnections?.FirstOrDefault(datafeed => datafeed.GetType().Name == typeName && (datafeed as DatafeedBase)?.DatafeedManager == manager);
        }
    }
}
