/*
 * Sealed feature whose availability check always returns true and whose name is null.
 */
using ValbeZa.Plugins.Features;

namespace PluginFeatures
{
    internal sealed class PluginFeature : FeatureBase
    {
        public override string Name => null;

        public override bool IsAvailable => true;
    }
}
