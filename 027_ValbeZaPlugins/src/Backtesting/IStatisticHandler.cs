/*
 * Collects backtest statistics: it is initialised with an IBacktester, fed Level1 quotes, can be
 * reset, and generates an IBacktestStatisticResult.
 */
using System;

namespace ValbeZa.Plugins.Backtesting
{
    public interface IStatisticHandler : IDisposable
    {
        void Init(IBacktester backtester);

        void Reset();

        IBacktestStatisticResult GenerateResult();

        void ProcessLevel1Quote(Level1Quote quote);
    }
}
