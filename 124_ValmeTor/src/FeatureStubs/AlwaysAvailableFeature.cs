/*
 * Supplies a feature whose two FeatureBase property overrides return constants: no name, and
 * availability that is always reported.
 */
using ValbeZa.Plugins.Features;

namespace FeatureStubs
{
    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Always null, so anything reading Name gets no text.
                return null;
            }
        }

        public override bool IsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Constant true, independent of any state.
                return true;
            }
        }
    }
}
