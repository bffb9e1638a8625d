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

namespace ValbeZa.API
{
    /// <summary>
    /// The names of the analyzer-session and strategy-manager features.
    /// </summary>
    internal static class Labels
    {
        public const string AnalyzerSessionFeatureName = "Analyzer Session";
        public const string StandardAnalyzerSessionFeatureName = "Standard Analyzer Session";
        public const string ScanAnalyzerSessionFeatureName = "Scan Analyzer Session";
        public const string StrategyManagerFeatureName = "Strategy Manager";
    }
}
