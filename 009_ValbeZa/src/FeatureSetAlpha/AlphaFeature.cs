/*
 * Gives the feature a fixed name and reports it as always available.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetAlpha
{
    internal sealed class AlphaFeature : FeatureBase
    {
        public override string Name => "Item Drawing Bar Cache";
        public override bool IsAvailable => true;
    }
}
