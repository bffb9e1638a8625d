using System.ComponentModel;
using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting.Controls
{
    /// <summary>
    /// What the backtest window's grid edits: the backtesting settings, and the strategy (its parameters) they test.
    /// </summary>
    internal sealed class BacktestingSettingsWrapper
    {
        public BacktestingSettingsWrapper(BacktestingSettings settings, IStrategy strategy)
        {
            Settings = settings;
            Strategy = strategy;
        }

        [Browsable(false)]
        public BacktestingSettings Settings { get; private set; }

        [Browsable(false)]
        public IStrategy Strategy { get; private set; }
    }
}
