/*
 * Overrides the inherited availability check so this feature reports itself available
 * unconditionally.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{
    sealed partial class BasicCumulativeIndicesFeature : FeatureBase
    {
        public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }
    }
}
