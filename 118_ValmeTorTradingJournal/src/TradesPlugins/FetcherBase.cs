namespace ValbeZa.Plugins.TradesPlugins.EntryExitTimeHistograms
{
    /// <summary>
    /// What the journal's SQL filters share with the trade fetchers: numbers are written with the
    /// round-trip format of the invariant culture's digits.
    /// </summary>
    internal abstract class FetcherBase
    {
        public const string DoubleFormat = "R";
    }
}
