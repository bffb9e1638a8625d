/*
 * Adds read-only trade and execution lists to a data source exposing a bar store.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IExternalChartDataSource : IExternalDataSource
    {
        IList<ITradingTradeEx> Trades { get; }
        IList<ITradingExecution> Executions { get; }
    }
}
