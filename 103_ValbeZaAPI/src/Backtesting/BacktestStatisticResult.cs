/*
 * Holds the closed trades, orders and executions of one backtest run. Net and gross profit, win
 * and loss counts, profit factor and maximum drawdown are computed again from the closed trades on
 * each read. For XML it is named StatisticResult, and the strategy and trade list are kept out of
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    [XmlType("StatisticResult")]
    public sealed class BacktestStatisticResult : StatisticResult, IBacktestStatisticResult, IExternalChartDataSource, IExternalDataSource
    {
        private readonly IList<ITradingOrder> _orders;
        private readonly IList<ITradingExecution> _executions;

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create the object; in that case the
        /// orders and executions stay null.
        /// </summary>
        public BacktestStatisticResult()
        {
            ClosedTrades = new List<ITradingTrade>();
        }

        public BacktestStatisticResult(IList<ITradingTrade> closedTrades, IList<ITradingOrder> orders, IList<ITradingExecution> executions)
        {
            ClosedTrades = closedTrades;
            _orders = orders;
            _executions = executions;
        }

        [XmlIgnore]
        public IStrategy StrategyTemplate { get; set; }

        /// <summary>
        /// The run's closed trades, in the order they closed.
        /// </summary>
        [XmlIgnore]
        public IList<ITradingTrade> ClosedTrades { get; private set; }

        public double NetProfit => ClosedTrades.Sum(x => x.ClosedProfitLoss);
        public double GrossProfit => ClosedTrades.Where(x => x.ClosedProfitLoss > 0).Sum(x => x.ClosedProfitLoss);
        /// <summary>
        /// Sums only losing trades, so the value is zero or negative.
        /// </summary>
        public double GrossLoss => ClosedTrades.Where(x => x.ClosedProfitLoss < 0).Sum(x => x.ClosedProfitLoss);
        public int WinningTrades => ClosedTrades.Count(x => x.ClosedProfitLoss > 0);
        public int LosingTrades => ClosedTrades.Count(x => x.ClosedProfitLoss < 0);
        /// <summary>
        /// Divides by the negated loss so the ratio is positive. For profits +30, -10 and +20 it
        /// gives 50 / 10 = 5. It is NaN when no trade lost.
        /// </summary>
        public double ProfitFactor => GrossLoss == 0 ? double.NaN : GrossProfit / -GrossLoss;

        /// <summary>
        /// The largest fall of the closed profit from a high it had reached before.
        /// </summary>
        public double MaxDrawDown
        {
            // Feeds the closed profits in list order, so the result depends on the order in which
            // the trades closed.
            get { return DrawDown(ClosedTrades.Select(x => x.ClosedProfitLoss)); }
        }

        /// <summary>
        /// The largest fall of the sum of the profits, one by one, from a high it had reached before.
        /// </summary>
        internal static double DrawDown(IEnumerable<double> profits)
        {
            // The high starts at zero, so a fall below the starting equity counts. A first trade
            // of -5 gives a drawdown of 5, and an empty sequence gives 0.
            double equity = 0, high = 0, drawDown = 0;
            foreach (var profit in profits)
            {
                equity += profit;
                high = Math.Max(high, equity);
                // For profits 10, -15, 5 and -20, equity goes 10, -5, 0, -20 while the high stays
                // 10. The drawdown therefore goes 0, 15, 15, 30 and ends at 30.
                drawDown = Math.Max(drawDown, high - equity);
            }
            return drawDown;
        }

        [XmlElement("Strategy")]
        public TAState XmlStrategy { get; set; }

        IList<ITradingExecution> IBacktestStatisticResult.Executions
        {
            get { return _executions; }
        }

        IList<ITradingOrder> IBacktestStatisticResult.Orders
        {
            get { return _orders; }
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

    }
}
