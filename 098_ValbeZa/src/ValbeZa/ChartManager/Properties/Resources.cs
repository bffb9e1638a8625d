namespace ValbeZa.ChartManager.Properties
{
    /// <summary>
    /// The chart manager's texts: the categories of the shared data its providers read.
    /// </summary>
    internal static class Resources
    {
        internal static string Str_AnalysisSharedDataProvider_Category => "Chart analyses";

        internal static string Str_RegularOrdersSharedDataProvider_Category => "Trading setups";

        internal static string Str_SignalSharedDataProvider_Category => "Signals";
    }
}
