using ValbeZa.Plugins.Features;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// The features the journal requires.
    /// </summary>
    internal static class Features
    {
        public static readonly IFeature Journal = new TradingJournalFeature();
    }
}
