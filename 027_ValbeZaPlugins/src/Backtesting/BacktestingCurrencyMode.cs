/*
 * Sets whether backtest figures use the account's currency or the instrument's; only Account takes
 * its display name from resources.
 */
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.Properties;

namespace ValbeZa.Plugins.Backtesting
{
    public enum BacktestingCurrencyMode
    {
        [EnumDisplayName(nameof(Resources.Str_BacktestSettings_BacktestingCurrencyMode_Account_EnumDisplayName), typeof(Resources))]
        Account,
        Instrument
    }
}
