/*
 * Defines a sealed feature that always reports itself as available and returns null for its name.
 */
using ValbeZa.Plugins.Features;

namespace StreamFeatures
{
    internal sealed class StreamsFeature : FeatureBase
    {
        public override string Name { get { return null; } }
        public override bool IsAvailable { get { return true; } }
    }
}
