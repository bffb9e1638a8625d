/*
 * Declares a sealed feature that is always available and overrides its name to return null.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{
    sealed class BasicActionBarIndicatorsFeature : FeatureBase
    {
        public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get => null; }
        
        /// <summary>
        /// NoInlining keeps the JIT from inlining this constant getter.
        /// </summary>
        public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }
    }
}
