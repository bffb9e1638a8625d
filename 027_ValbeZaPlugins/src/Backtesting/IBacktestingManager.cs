/*
 * A plugin whose one extra member creates an IStatisticResultProcessor.
 */
using ValbeZa.Plugins.Statistics;

namespace ValbeZa.Plugins.Backtesting
{
    public interface IBacktestingManager : IPlugin
    {
        IStatisticResultProcessor CreateStatisticResultProcessor();
    }
}
