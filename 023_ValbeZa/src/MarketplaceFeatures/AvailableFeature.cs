/*
 * A plugin feature that always reports itself available and gives no name.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace MarketplaceFeatures
{
    internal sealed class AvailableFeature : FeatureBase
    {
        public override string Name => null;
        public override bool IsAvailable => true;

    }
}
