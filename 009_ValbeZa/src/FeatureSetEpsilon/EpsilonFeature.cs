/*
 * Supplies a constant feature name and an availability flag that is always true.
 */
namespace FeatureSetEpsilon
{
    internal sealed class EpsilonFeature : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name => "ChartPane Control Item Removal";
        public override bool IsAvailable => true;
    }
}
