/*
 * Order and trade handling for a backtest, combining the trading manager, plugin and data provider
 * roles. It is fed quotes and bar updates together with the previous bar, and it raises
 * IgnoreTrade.
 */
using System;

namespace ValbeZa.Plugins.Backtesting
{
    public interface ITradingProcessor : ITradingManager, IPlugin, ITradingDataProvider
    {
        void Init(IBacktester backtester);

        void ProcessLevel1Quote(Level1Quote quote);

        void ProcessBarUpdate(IInstrument instrument, Bar bar, Bar prevBar);

        event EventHandler<TradeEventArgs> IgnoreTrade;
    }
}
