/*
 * Declares a plugin feature that always reports itself available and whose name is null.
 */
using ValbeZa.Plugins.Features;

namespace CustomFeatures
{
    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        public override string Name { get { return null; } }
        public override bool IsAvailable { get { return true; } }
    }
}
