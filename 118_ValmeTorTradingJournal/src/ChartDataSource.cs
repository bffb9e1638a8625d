using System.Collections.Generic;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// Adds no data of its own beyond what StatisticResult carries.
    /// </summary>
    internal sealed class ChartDataSource : StatisticResult, IExternalChartDataSource, IExternalDataSource
    {
        public ChartDataSource()
        {
        }

        #region IExternalChartDataSource Members

        /// <summary>
        /// Both chart lists return null rather than an empty list, so callers reading Trades or
        /// Executions must handle null.
        /// </summary>
        IList<ITradingTradeEx> IExternalChartDataSource.Trades
        {
            get { return null; }
        }

        #endregion

        #region IExternalDataSource Members

        /// <summary>
        /// Executions is public while Trades is an explicit interface member, reachable only
        /// through IExternalChartDataSource.
        /// </summary>
        public IList<ITradingExecution> Executions
        {
            get { return null; }
        }
        #endregion
    }
}
