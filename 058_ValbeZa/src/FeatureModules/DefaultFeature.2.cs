/*
 * Supplies a feature whose Name getter returns null and whose IsAvailable getter always returns
 * true, with both getters kept from being inlined by the JIT.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace FeatureModules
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
                // Availability is a constant, so no state or condition is checked here.
                return true;
            }
        }
    }
}
