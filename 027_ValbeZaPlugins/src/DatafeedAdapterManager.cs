using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Tells the open controls which datafeed takes control of which symbols once it connects.
    /// </summary>
    internal static class DatafeedAdapterManager
    {
        public static event EventHandler Connected;

        public static IDatafeed DatafeedTakeControl { get; private set; }

        public static IEnumerable<string> DatafeedTakeControlSymbols { get; private set; }

        public static void OnConnected(IDatafeed datafeed, IEnumerable<string> symbols)
        {
            DatafeedTakeControl = datafeed;
            DatafeedTakeControlSymbols = symbols;
            Connected?.Invoke(null, EventArgs.Empty);
        }
    }

    internal static class AtUtilities
    {
        /// <summary>
        /// The type's name with its namespace, without assembly details.
        /// </summary>
        public static string GetSerializationSafeName(Type type)
        {
            return type.Namespace + "." + type.Name;
        }
    }
}
