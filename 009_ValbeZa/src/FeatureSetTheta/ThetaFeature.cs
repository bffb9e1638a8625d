/*
 * Supplies a constant feature name and an availability flag that is always true.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetTheta
{
    internal sealed class ThetaFeature : FeatureBase
    {
        public override string Name => "ChartTab Media Control Item";
        public override bool IsAvailable => true;
    }
}
