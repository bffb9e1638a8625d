/*
 * Defines a feature whose name is null and which always reports itself available.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace CustomFeatures;

internal sealed class StubFeature : FeatureBase
{
    public override string Name
    {
        // NoInlining stops the JIT from inlining these getters into their callers.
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
