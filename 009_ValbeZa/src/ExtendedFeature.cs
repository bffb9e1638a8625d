/*
 * Sealed FeatureBase subclass whose overrides give a null Name and report IsAvailable as true in
 * every case.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

internal sealed class ExtendedFeature : FeatureBase
{
    public override string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Code reading Name here gets null, so it must handle a missing name.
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
