/*
 * Overrides the base name with a fixed string and always reports the feature available.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetZeta
{
    internal sealed class ZetaFeature : FeatureBase
    {
        public override string Name => "Chart Composite Item Drawing Metrics";
        public override bool IsAvailable => true;
    }
}
