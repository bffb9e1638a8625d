/*
 * Feature that always reports itself available and supplies a null name, overriding the two
 * properties of FeatureBase.
 */
namespace FeatureModules
{
    using ValbeZa.Plugins.Features;
    using System.Runtime.CompilerServices;

    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null rather than an empty string, so anything reading Name gets no text
                // here.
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
