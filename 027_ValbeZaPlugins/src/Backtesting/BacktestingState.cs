/*
 * Values that IBacktester.State takes, from None and Preparing through Calculating to Done, plus
 * Error.
 */
namespace ValbeZa.Plugins.Backtesting
{
    public enum BacktestingState
    {
        None,

        Preparing,

        LoadingData,

        SetUp,

        Calculating,

        Done,

        Error
    }
}
