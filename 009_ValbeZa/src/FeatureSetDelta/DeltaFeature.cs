/*
 * Supplies a constant feature name and an availability flag that is always true.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetDelta
{
    internal sealed class DeltaFeature : FeatureBase
    {
        public override string Name => "Chart Component Drawing Metrics";
        public override bool IsAvailable => true;
    }
}
