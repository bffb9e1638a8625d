using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA.Requests {
    /// <summary>
    /// The trades and quotes a ticks request gathers from the gateway's time-and-sales reports until
    /// the last one.
    /// </summary>
    internal sealed class TickCollector : List<DatafeedTickData> {
    }
}
