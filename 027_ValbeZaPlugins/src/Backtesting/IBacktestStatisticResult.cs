/*
 * Statistics of one backtest, extended with the strategy template and the lists of executions and
 * orders; it must be disposed like any IDisposable.
 */
using ValbeZa.Plugins.Statistics;
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Backtesting
{
    public interface IBacktestStatisticResult : IStatisticResult, IDisposable
    {
        IStrategy StrategyTemplate { get; }

        IList<ITradingExecution> Executions { get; }

        IList<ITradingOrder> Orders { get; }
    }
}
