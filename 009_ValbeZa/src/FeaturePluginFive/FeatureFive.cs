/*
 * Plugin feature based on FeatureBase that reports a null Name and is always available.
 */
using ValbeZa.Plugins.Features;

namespace FeaturePluginFive
{
    internal sealed class FeatureFive : FeatureBase
    {
        public override string Name => null;
        public override bool IsAvailable => true;
    }
}
