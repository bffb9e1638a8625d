namespace ValbeZa.API
{
    /// <summary>
    /// The names of the strategy features.
    /// </summary>
    internal static class ValmeTorStrategyStrings
    {
        public const string BackTestingLiteral = "Backtesting";
        public const string ValmeTorStrategy = "ValmeTor Strategy";
    }
}
