/*
 * A feature that always reports itself available and has a null name, overriding two FeatureBase
 * getters without holding any state.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace App.Features.Alpha
{
    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        public override string Name
        {
            // NoInlining stops the JIT from folding this getter into its callers, so every read of
            // Name is a real call.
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
                return true;
            }
        }
    }
}
