using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Backtesting
{
    /// <summary>
    /// The results of one backtest run over several instruments, with their trades, orders and executions.
    /// </summary>
    public interface IStatisticResultSet : IList<IBacktestStatisticResult>, ITradingDataProvider, IDisposable
    {
    }
}
