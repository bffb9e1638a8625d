/*
 * Exposes order log records through a single get-only enumerable property for callers.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.TradingGui
{
    public interface IExternalOrdersLogSource
    {
        IEnumerable<OrdersLogRecord> Logs { get; }
    }
}
