/*
 * Sealed feature whose availability check always returns true and whose name is null.
 */
using ValbeZa.Plugins.Features;

namespace ExtraFeatures
{
    internal sealed class ExtraFeature : FeatureBase
    {
        public override string Name => null;

        public override bool IsAvailable => true;
    }
}
