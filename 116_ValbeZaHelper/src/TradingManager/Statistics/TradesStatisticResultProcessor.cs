using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;

namespace ValbeZa.Helper.TradingManager.Statistics
{
    /// <summary>
    /// The statistic result processor a provider of trades' results hands out: summaries and period
    /// reports over the results' trades, by the StatisticResultProcessor.
    /// </summary>
    public sealed class TradesStatisticResultProcessor : IStatisticResultProcessor
    {
        private readonly StatisticResultProcessor _processor = new StatisticResultProcessor();

        public StatisticResultSummary GenerateSummary(IEnumerable<IStatisticResult> results, TradePerformanceViewType viewType,
                                                      Func<ITradingTrade, bool> tradesFilter)
        {
            return _processor.GenerateSummary(results, viewType, tradesFilter);
        }

        public IEnumerable<StatisticResult4PeriodRecord> GeneratePeriodsReport(IEnumerable<IStatisticResult> results, TradePerformanceViewType viewType,
                                                                               StatisticResultPeriodsType periodsType, Func<ITradingTrade, bool> tradesFilter)
        {
            return _processor.GeneratePeriodsReport(results, viewType, periodsType, tradesFilter);
        }
    }
}
