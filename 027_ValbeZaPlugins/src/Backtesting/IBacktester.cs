/*
 * One backtest run. It exposes the core, strategy, settings, data store, trading processor and
 * statistic handler it works with. It reports progress and a BacktestingState, with an event on
 * each change, and its owner starts, stops and disposes it.
 */
using ValbeZa.Plugins.Statistics;
using System;

namespace ValbeZa.Plugins.Backtesting
{
    public interface IBacktester : IProgressProvider, IDisposable
    {
        ICore Core { get; }

        IStrategy Strategy { get; }

        IBacktestingSettings Settings { get; }

        IDataStore DataStore { get; }

        ITradingProcessor TradingProcessor { get; }

        IStatisticHandler StatisticHandler { get; }

        BacktestingState State { get; }

        event EventHandler<BacktestingStateEventArgs> StateChanged;

        void Start();

        void Stop();
    }
}
