#region Using directives
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The strategies running on the chart: the strategy manager runs them on the chart's instrument, time frame and
    /// bars; the chart keeps them, tells of each change through StrategyChanged, and stops them when they are removed.
    /// </summary>
    public sealed partial class CtlChart
    {
        private readonly List<IRunningStrategy> _runningStrategies = new List<IRunningStrategy>();
        private IRunningStrategy _atppStrategy;

        public IEnumerable<IRunningStrategy> RunningStrategies => _runningStrategies.ToArray();

        public bool IsSomeStrategyRunning() => _runningStrategies.Count > 0;

        public IRunningStrategy GetAtppStrategy() => _atppStrategy;

        public void StartStrategy(IStrategy strategy)
        {
            SetStrategy(_core.StrategyManager.StartStrategy(Instrument, _historyRequest?.TimeFrame, strategy, this, Bars));
        }

        public void StartValbeZaPlusPlus(IStrategy strategy, Instrument instrument, ITimeFrame timeFrame)
        {
            _atppStrategy = _core.StrategyManager.StartStrategy(instrument, timeFrame, strategy, this, null);
            SetStrategy(_atppStrategy);
        }

        public void SetStrategy(IRunningStrategy strategy)
        {
            if (strategy == null || _runningStrategies.Contains(strategy))
                return;
            _runningStrategies.Add(strategy);
            StrategyChanged?.Invoke(this, new StrategyChangedEventArgs(strategy.Strategy));
        }

        /// <summary>
        /// Stops the chart's strategies and takes them off the chart.
        /// </summary>
        public void RemoveStrategy()
        {
            foreach (IRunningStrategy strategy in RunningStrategies)
                _core.StrategyManager.StopStrategy(strategy);
            _runningStrategies.Clear();
            _atppStrategy = null;
            StrategyChanged?.Invoke(this, new StrategyChangedEventArgs(null));
        }

        /// <summary>
        /// Restarts each strategy on the chart on the chart's bars as they are now.
        /// </summary>
        public void ReloadStrategies()
        {
            List<IStrategy> strategies = _runningStrategies.Select(s => s.Strategy).ToList();
            RemoveStrategy();
            foreach (IStrategy strategy in strategies)
                StartStrategy(strategy);
        }
    }
}
