/*
 * A feature whose name is always null and which always reports itself available.
 */
namespace FeatureBootstrap
{
    using ValbeZa.Plugins.Features;

    internal sealed class BootstrapFeature : FeatureBase
    {
        public override string Name { get { return null; } }

        public override bool IsAvailable { get { return true; } }
    }
}
