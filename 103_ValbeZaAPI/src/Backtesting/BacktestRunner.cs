using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.API.Backtesting;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using Utils = ValbeZa.Plugins.Utils.Utils;

namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// Runs copies of one strategy template over several instruments and reports progress and
    /// statistics.
    /// </summary>
    internal sealed class BacktestRunner : IProgressProvider, IDisposable
    {
        /// <summary>
        /// Workers started by this runner, one list shared across all the instruments being tested.
        /// </summary>
        private readonly List<IBacktester> _executedWorkers;
        private readonly StatisticResultSet _resultSet;

        /// <summary>
        /// Volatile because worker callbacks can set these fields from other threads.
        /// </summary>
        private volatile bool _advanced;
        /// <summary>
        /// Count of workers that have finished.
        /// </summary>
        private volatile int _finishedWorkers;

        public BacktestRunner(ICore core, IStrategy strategyTemplate,
                              IBacktestingSettings settings,
                              Backtester.DataStoreCreateCallback dataStoreCreateCallback,
                              IEnumerable<IInstrument> instruments, ITimeFrame timeFrame)
        { }

        public IStatisticResultSet ResultSet
        { get; }

        public void Start()
        { }

        private void OnDone()
        { }

        private void OnWorkerProgress(object sender, ProgressProviderStatusEventArgs args)
        { }

        private void OnWorkerStateChanged(object sender, BacktestingStateEventArgs args)
        { }

        /// <summary>
        /// The flag marks a final statistics pass as distinct from an intermediate one.
        /// </summary>
        private void UpdateStatistics(bool final)
        { }

        public void Stop()
        { }

        public event EventHandler<ProgressProviderStatusEventArgs> Started;
        public event EventHandler<ProgressProviderStatusEventArgs> Progress;
        public event EventHandler<ProgressProviderStatusEventArgs> Finished;
        /// <summary>
        /// Raised on failure, carrying the exception to subscribers.
        /// </summary>
        public event EventHandler<ExceptionEventArgs> Error;

        private void RaiseStarted(ProgressProviderStatusEventArgs e)
        { }

        private void RaiseProgress(ProgressProviderStatusEventArgs e)
        { }

        private void RaiseFinished(ProgressProviderStatusEventArgs e)
        { }

        private void RaiseError(ExceptionEventArgs e)
        { }

        public void Dispose()
        { }

        private void RaisePropertyChanged(bool final)
        { }

        private void UpdateUi()
        { }
    }
}
