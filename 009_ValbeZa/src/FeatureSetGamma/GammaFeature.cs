/*
 * Supplies a constant feature name and an availability flag that is always true.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetGamma
{
    internal sealed class GammaFeature : FeatureBase
    {
        public override string Name => "User Drawn Item Controls";
        public override bool IsAvailable => true;
    }
}
