/*
 * Gives the feature a fixed name and marks it as always available.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetBeta
{
    internal sealed class BetaFeature : FeatureBase
    {
        public override string Name => "Item Drawing Font Cache";
        public override bool IsAvailable => true;
    }
}
