using System.Collections.Generic;
using System.Linq;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// Hands a statistics result's bars, trades and the trades' executions to a chart.
    /// </summary>
    internal sealed class ChartDataSource : StatisticResult, IExternalChartDataSource, IExternalDataSource
    {
        public ChartDataSource()
        {
        }

        #region IExternalChartDataSource Members

        /// <summary>
        /// The result's trades.
        /// </summary>
        IList<ITradingTradeEx> IExternalChartDataSource.Trades
        {
            get { return Trades; }
        }

        #endregion

        #region IExternalDataSource Members

        /// <summary>
        /// Executions is public while Trades is an explicit interface member, reachable only
        /// through IExternalChartDataSource.
        /// </summary>
        public IList<ITradingExecution> Executions
        {
            get { return Trades?.Where(t => t.Executions != null).SelectMany(t => t.Executions).ToList(); }
        }
        #endregion
    }
}
