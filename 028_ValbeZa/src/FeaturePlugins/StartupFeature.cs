/*
 * A plugin feature that reports a null name and is always available.
 */
using ValbeZa.Plugins.Features;

namespace FeaturePlugins
{
    internal sealed class StartupFeature : FeatureBase
    {
        public override string Name
        {
            // Callers reading Name get null, not a string.
            get { return null; }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }
    }
}
