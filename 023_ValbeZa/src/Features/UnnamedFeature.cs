/*
 * Plugin feature that always reports itself available and supplies no name; both getters return
 * constants.
 */
using System.Runtime.CompilerServices;

namespace Features
{
    internal sealed class UnnamedFeature : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Name is null rather than a string, so callers reading it get null.
                return null;
            }
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Availability is unconditional, with no runtime check.
                return true;
            }
        }
    }
}
