/*
 * Supplies a plugin feature that has no name and always reports itself available.
 */
using ValbeZa.Plugins.Features;

namespace ForexFeatures
{
    internal sealed class ForexFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                // Returns null, so this feature gives callers no name text.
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
