/*
 * A stateless FeatureBase override: it is always available and always returns a null name. Its
 * behaviour does not depend on construction or call order.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace App.Features.Foxtrot
{
    internal sealed class AlwaysAvailableFeatureFoxtrot : FeatureBase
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
            // The JIT will not inline this getter, so it is always called as a method. It always
            // reports availability as true.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
    }
}
