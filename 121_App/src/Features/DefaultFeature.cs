/*
 * Supplies a feature that is always available but has no name, overriding two FeatureBase
 * properties.
 */
namespace Features
{
    using ValbeZa.Plugins.Features;
    using System.Runtime.CompilerServices;

    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Callers reading Name get null here, not a string, and must handle a missing
                // value.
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
