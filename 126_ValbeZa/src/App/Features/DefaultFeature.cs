/*
 * Supplies a plugin feature that overrides two FeatureBase properties: it reports itself available
 * and gives a null name.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace App.Features
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Callers reading Name get null here, not an empty string.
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
