/*
 * Presents a statistic result to the chart host as an external chart data source, whose trade and
 * execution getters both return null, so a caller receives no rows from either list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using ValbeZa.Plugins.Statistics;
using System.Windows.Forms;

namespace ValmeTor.TradingJournal
{
    internal sealed class ChartDataSource : StatisticResult, IExternalChartDataSource, IExternalDataSource
    {
        /// <summary>
        /// Explicit interface implementation, so Trades is reachable only through an
        /// IExternalChartDataSource reference.
        /// </summary>
        IList<ITradingTradeEx> IExternalChartDataSource.Trades
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Public, unlike Trades.
        /// </summary>
        public IList<ITradingExecution> Executions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartDataSource()
        {
        }
    }
}
