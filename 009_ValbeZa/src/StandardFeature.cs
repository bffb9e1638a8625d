/*
 * Sealed FeatureBase subclass overriding Name to yield null and IsAvailable to yield true, with no
 * conditions.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

internal sealed class StandardFeature : FeatureBase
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
        // NoInlining keeps the JIT from inlining this getter at its call sites.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return true;
        }
    }
}
