/*
 * A sealed feature plugin that reports a null name and is always available.
 */
using ValbeZa.Plugins.Features;

namespace Plugins.Placeholders
{
    internal sealed class UnnamedFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                // Callers reading Name get null, not a string.
                return null;
            }
        }

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
