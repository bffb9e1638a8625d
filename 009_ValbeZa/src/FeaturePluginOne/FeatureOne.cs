/*
 * Plugin feature based on FeatureBase that reports a null Name and is always available.
 */
using ValbeZa.Plugins.Features;

namespace FeaturePluginOne
{
    internal sealed class FeatureOne : FeatureBase
    {
        public override string Name => null;
        public override bool IsAvailable => true;
    }
}
