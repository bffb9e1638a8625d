/*
 * Sealed FeatureBase subclass that overrides Name to return null and IsAvailable to return true
 * unconditionally.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

internal sealed class BasicFeature : FeatureBase
{
    public override string Name
    {
        // NoInlining stops the JIT from inlining this getter, so it stays a real call.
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
