/*
 * Plugin feature based on FeatureBase that reports a null Name and is always available.
 */
using ValbeZa.Plugins.Features;

namespace FeaturePluginSeven
{
    internal sealed class FeatureSeven : FeatureBase
    {
        public override string Name => null;
        public override bool IsAvailable => true;
    }
}
