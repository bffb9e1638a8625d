/*
 * Runs a backtest for each instrument from one strategy template and merges their statistics into
 * a single result set. Start copies the template per instrument, builds a Backtester with its own
 * TradingProcessor and StatisticHandler, subscribes to its Progress and StateChanged events, and
 * then starts every worker. Each worker that reaches Done or Error bumps a shared finish counter.
 * Overall progress is the finished workers plus the reporting worker's fraction, divided by the
 * instrument count. After each finish the result set is rebuilt from the Done workers, and the
 * last finish raises Finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.Backtesting;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.UserCode;
using Utils = ValbeZa.Plugins.Utils.Utils;

namespace ValbeZa.API.Backtesting
{
    internal sealed class BacktestRunner : IProgressProvider, IDisposable
    {
        private readonly List<IBacktester> _executedWorkers;
        private readonly StatisticResultSet _resultSet;

        private volatile bool _advanced;
        /// <summary>
        /// Finished-worker count used in the progress formula; it is only written from the atomic
        /// counter below, so progress readers never see a value ahead of it.
        /// </summary>
        private volatile int _finishedWorkers;
        /// <summary>
        /// Incremented only through Interlocked, so its return value alone decides which finishing
        /// worker is the last one.
        /// </summary>
        private int _finishedWorkersCount;
        /// <summary>
        /// Whether the most recent result-set update was the final one; it picks the state that
        /// ResultSetChanged reports.
        /// </summary>
        private volatile bool _final;
        private readonly ICore _core;
        private readonly IStrategy _strategyTemplate;
        private readonly IBacktestingSettings _settings;
        private readonly Backtester.DataStoreCreateCallback _dataStoreCreateCallback;
        private readonly List<IInstrument> _instruments;
        private readonly ITimeFrame _timeFrame;

        public BacktestRunner(ICore core, IStrategy strategyTemplate,
                              IBacktestingSettings settings,
                              Backtester.DataStoreCreateCallback dataStoreCreateCallback,
                              IEnumerable<IInstrument> instruments, ITimeFrame timeFrame)
        {
            _core = core;
            _strategyTemplate = strategyTemplate;
            _settings = settings;
            _dataStoreCreateCallback = dataStoreCreateCallback;
            // Copied once, so Count stays fixed and serves both as the progress divisor and as the
            // number of finishes that ends the run.
            _instruments = instruments.ToList();
            _timeFrame = timeFrame;
            _executedWorkers = new List<IBacktester>();
            _resultSet = new StatisticResultSet();
        }

        public IStatisticResultSet ResultSet
        { get { return _resultSet; } }

        /// <summary>
        /// Starts one backtester an instrument, each with its own copy of the strategy template (its Tag holds the
        /// instrument, for the data store callback) and its own trading processor and statistics.
        /// </summary>
        public void Start()
        {
            // Resets the counters and results so that a second Start counts its finishes from
            // zero.
            _finishedWorkers = _finishedWorkersCount = 0;
            _advanced = false;
            _resultSet.Clear();
            lock (_executedWorkers)
            {
                foreach (var instrument in _instruments)
                {
                    // Needs a public parameterless constructor on the template's runtime type;
                    // otherwise Activator throws and Start stops partway.
                    var strategy = (IStrategy)Activator.CreateInstance(_strategyTemplate.GetType());
                    // The copy takes the template's parameters (its browsable properties that can be set).
                    foreach (System.ComponentModel.PropertyDescriptor parameter in System.ComponentModel.TypeDescriptor.GetProperties(_strategyTemplate, new Attribute[] { System.ComponentModel.BrowsableAttribute.Yes }))
                        if (!parameter.IsReadOnly)
                            parameter.SetValue(strategy, parameter.GetValue(_strategyTemplate));
                    strategy.Tag = instrument;
                    var worker = new Backtester(_core, strategy, _settings, _dataStoreCreateCallback, new TradingProcessor(), new StatisticHandler()) { TimeFrame = _timeFrame };
                    worker.Progress += OnWorkerProgress;
                    worker.StateChanged += OnWorkerStateChanged;
                    _executedWorkers.Add(worker);
                }
            }
            // Started is always raised with progress 0, before any worker runs.
            RaiseStarted(new ProgressProviderStatusEventArgs(0, _strategyTemplate.Name));
            // With no instruments no worker will ever report, so the run finishes here: the result
            // set is empty and Finished carries progress 1.
            if (_instruments.Count == 0)
                OnDone();
            // Workers start only after all of them exist and are subscribed, so every worker's
            // result is in the list when any finish rebuilds the statistics.
            foreach (var worker in _executedWorkers.ToList())
                worker.Start();
        }

        private void OnDone()
        {
            UpdateStatistics(true);
            RaiseFinished(new ProgressProviderStatusEventArgs(1, _strategyTemplate.Name));
        }

        private void OnWorkerProgress(object sender, ProgressProviderStatusEventArgs args)
        {
            _advanced = true;
            // Example: 4 instruments, 1 finished, and the reporting worker at 0.5 give (1 + 0.5) /
            // 4 = 0.375. Math.Max keeps the divisor at least 1.
            RaiseProgress(new ProgressProviderStatusEventArgs((_finishedWorkers + args.Progress) / Math.Max(1, _instruments.Count), _strategyTemplate.Name));
        }

        private void OnWorkerStateChanged(object sender, BacktestingStateEventArgs args)
        {
            // Only Done and Error count as a finish; every other state change is ignored.
            if (args.State != BacktestingState.Done && args.State != BacktestingState.Error)
                return;
            // Cancellation and StopException are treated as normal stops, not errors, but the
            // worker still counts as finished below.
            if (args.Exception != null && !(args.Exception is OperationCanceledException) && !(args.Exception is ValbeZa.Plugins.Tasks.StopException))
                RaiseError(new ExceptionEventArgs(args.Exception));
            // Exactly one caller gets the value equal to Count, even when workers finish at the
            // same moment. Example: with 3 instruments, the third finish returns 3 and ends the
            // run.
            if (System.Threading.Interlocked.Increment(ref _finishedWorkersCount) == _instruments.Count)
            {
                _finishedWorkers = _instruments.Count;
                OnDone();
            }
            else
            {
                _finishedWorkers = _finishedWorkersCount;
                UpdateStatistics(false);
            }
        }

        private void UpdateStatistics(bool final)
        {
            lock (_executedWorkers)
            {
                _resultSet.Clear();
                // The set is cleared and rebuilt, so earlier results are not added twice. Workers
                // that ended in Error contribute nothing.
                foreach (var worker in _executedWorkers.Where(w => w.State == BacktestingState.Done))
                {
                    var result = worker.StatisticHandler.GenerateResult();
                    var backtestResult = result as BacktestStatisticResult;
                    if (backtestResult != null)
                        backtestResult.StrategyTemplate = worker.Strategy;
                    _resultSet.Add(result);
                }
            }
            // Raised after the lock is released, so handlers do not run while holding it.
            RaisePropertyChanged(final);
        }

        public void Stop()
        {
            lock (_executedWorkers)
                foreach (var worker in _executedWorkers)
                    worker.Stop();
        }

        public event EventHandler<ProgressProviderStatusEventArgs> Started;
        public event EventHandler<ProgressProviderStatusEventArgs> Progress;
        public event EventHandler<ProgressProviderStatusEventArgs> Finished;
        public event EventHandler<ExceptionEventArgs> Error;

        private void RaiseStarted(ProgressProviderStatusEventArgs e)
        {
            Started?.Invoke(this, e);
        }

        private void RaiseProgress(ProgressProviderStatusEventArgs e)
        {
            Progress?.Invoke(this, e);
        }

        private void RaiseFinished(ProgressProviderStatusEventArgs e)
        {
            Finished?.Invoke(this, e);
        }

        private void RaiseError(ExceptionEventArgs e)
        {
            Error?.Invoke(this, e);
        }

        public void Dispose()
        {
            // Workers are stopped before their events are detached and before they are disposed.
            Stop();
            lock (_executedWorkers)
            {
                foreach (var worker in _executedWorkers)
                {
                    worker.Progress -= OnWorkerProgress;
                    worker.StateChanged -= OnWorkerStateChanged;
                    worker.Dispose();
                }
                _executedWorkers.Clear();
            }
        }

        /// <summary>
        /// Tells the subscribers that the result set changed: each finished worker adds its result, the last one
        /// (final) ends the run.
        /// </summary>
        private void RaisePropertyChanged(bool final)
        {
            _final = final;
            UpdateUi();
        }

        private void UpdateUi()
        {
            // Reports Done for the final update and Calculating for interim ones, with no
            // exception.
            ResultSetChanged?.Invoke(this, new BacktestingStateEventArgs(_final ? BacktestingState.Done : BacktestingState.Calculating, null));
        }

        /// <summary>
        /// Raised each time a worker's result joins the result set; its state is Done once all have.
        /// </summary>
        public event EventHandler<BacktestingStateEventArgs> ResultSetChanged;
    }
}
