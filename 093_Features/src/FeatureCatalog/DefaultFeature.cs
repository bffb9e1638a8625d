/*
 * Defines a feature with a null name that reports itself available unconditionally, and NoInlining
 * keeps each getter a real call.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace FeatureCatalog
{

    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Availability depends on no state or check.
                return true;
            }
        }
    }
}
