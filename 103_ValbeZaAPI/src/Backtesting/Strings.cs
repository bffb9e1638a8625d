namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// The backtest manager's texts.
    /// </summary>
    internal static class Strings
    {
        public const string BtManagerName = "Backtest Manager";
        public const string BtManagerDescription = "Backtests user strategies on the history bars of an instrument";
    }
}
