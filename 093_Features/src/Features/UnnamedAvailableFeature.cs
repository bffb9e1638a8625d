/*
 * A FeatureBase subclass whose name getter yields null, while its availability getter always
 * yields true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Features
{
    internal sealed class UnnamedAvailableFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Name is null rather than an empty string, so any code reading it receives a null
                // reference.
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
