using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Statistics;
using ValbeZa.Plugins.Features;

namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// Saved under the XML name StatisticResult; the strategy and trading state go into the
    /// Strategy and TradingState elements.
    /// </summary>
    [XmlType("StatisticResult")]
    public sealed class BacktestStatisticResult : StatisticResult, IBacktestStatisticResult, IExternalChartDataSource, IExternalDataSource
    {
        /// <summary>
        /// The live strategy object is skipped by the serializer; only XmlStrategy is written, so
        /// this is empty after loading.
        /// </summary>
        [XmlIgnore]
        public IStrategy StrategyTemplate { get; set; }

        [XmlElement("Strategy")]
        public TAState XmlStrategy { get; set; }

        /// <summary>
        /// The explicit interface views all return null, so consumers reading orders, executions,
        /// trades or the bar store through the interfaces get no data.
        /// </summary>
        IList<ITradingExecution> IBacktestStatisticResult.Executions
        {
            get { return null; }
        }

        IList<ITradingOrder> IBacktestStatisticResult.Orders
        {
            get { return null; }
        }

        IBarStore IExternalDataSource.Store
        {
            get { return null; }
        }

        IList<ITradingTradeEx> IExternalChartDataSource.Trades
        {
            get { return null; }
        }

        IList<ITradingExecution> IExternalChartDataSource.Executions
        {
            get { return null; }
        }

        [XmlElement("TradingState")]
        public TradingInfoSaveState XmlTradingInfoSaveState { get; set; }

    }
}
