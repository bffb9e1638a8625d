/*
 * Declares a sealed backtesting account that adds only two constructors to the base Account class.
 */
using ValbeZa.Helper.TradingManager.Accounts;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;

namespace ValbeZa.API.Backtesting
{
    public sealed class BacktestingAccount : Account
    {
        public BacktestingAccount()
            : base()
        { }

        public BacktestingAccount(ICore core, IDatafeed datafeed)
        { }
    }
}
