/*
 * Overrides the feature base's availability check so this feature reports itself available
 * unconditionally.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{
    sealed partial class BasicActionBarDrawingsFeature : FeatureBase
    {
        public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }
    }
}
