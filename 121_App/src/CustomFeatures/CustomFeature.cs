/*
 * Defines a plugin feature that always reports itself available and gives no name, overriding two
 * FeatureBase properties with getters the JIT may not inline.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace CustomFeatures
{
#nullable disable
    internal sealed class CustomFeature : FeatureBase
    {
        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Callers reading Name get null here, so they must handle a missing name.
                return null;
            }
        }
    }
}
