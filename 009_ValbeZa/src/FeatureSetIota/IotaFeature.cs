/*
 * Gives the feature a fixed name and marks it as always available.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetIota
{
    internal sealed class IotaFeature : FeatureBase
    {
        public override string Name => "Fix for multi-threading";
        public override bool IsAvailable => true;
    }
}
