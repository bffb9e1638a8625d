/*
 * Sealed FeatureBase whose get-only overrides are never assigned, so Name stays null and
 * IsAvailable false.
 */
#nullable disable annotations
using ValbeZa.Plugins.Features;

namespace SecondaryFeatures
{
    internal sealed class SecondaryFeature : FeatureBase
    {
        public override string Name { get; }

        public override bool IsAvailable { get; }
    }
}
