using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;

namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// The datafeed of a backtest: a datafeed's orders side, fed the backtest's quotes and bars.
    /// </summary>
    internal interface IBacktestDatafeed : IDatafeedOrders
    {
        IBacktester Backtester { get; set; }

        void ProcessLevel1Quote(Level1Quote quote);

        void ProcessBarUpdate(IInstrument instrument, Bar bar, Bar prevBar);
    }

    /// <summary>
    /// The datafeed manager of backtests.
    /// </summary>
    internal interface IBacktestDatafeedManager : IDatafeedManager
    {
    }

    /// <summary>
    /// The backtests' new-order and account events, one subscriber list for every backtest datafeed.
    /// </summary>
    internal static class BacktestingManager
    {
        public static event EventHandler<DatafeedOrderEventArgs> NewOrder;

        public static event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;
    }
}
