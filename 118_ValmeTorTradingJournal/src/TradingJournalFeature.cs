/*
 * Two sealed features for the plugin host, each with a fixed display name and always available.
 */
using ValbeZa.Plugins.Features;

namespace ValmeTor.TradingJournal
{
    internal sealed class TradingJournalFeature : FeatureBase
    {
        public override string Name { get; } = "ValmeTor Trading Journal";

        /// <summary>
        /// Set once to true, so nothing here can turn the feature off.
        /// </summary>
        public override bool IsAvailable { get; } = true;
    }

    internal sealed class TradingJournalPlusFeature : FeatureBase
    {
        public override string Name { get; } = "ValmeTor Trading Journal Plus";

        public override bool IsAvailable { get; } = true;
    }
}
