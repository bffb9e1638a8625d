/*
 * Supplies a feature with a null name that reports itself as available regardless of any state.
 */
using ValbeZa.Plugins.Features;

namespace Features.Availability
{
    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        public override string Name
        {
            get { return null; }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }
    }
}
