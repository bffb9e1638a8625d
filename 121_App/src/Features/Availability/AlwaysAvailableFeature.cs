/*
 * A plugin feature that always reports itself as available and gives null as its name.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace Features.Availability
{
    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                return null;
            }
        }

        public override bool IsAvailable
        {
            get
            {
                // Constant true, with no condition checked.
                return true;
            }
        }
    }
}
