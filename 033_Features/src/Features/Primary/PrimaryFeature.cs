/*
 * A FeatureBase subclass whose Name getter yields null and whose IsAvailable getter always yields
 * true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
namespace Features.Primary
{
    internal sealed class PrimaryFeature : FeatureBase
    {
        public override string Name
        {
            // NoInlining stops the JIT from folding this constant into callers.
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
