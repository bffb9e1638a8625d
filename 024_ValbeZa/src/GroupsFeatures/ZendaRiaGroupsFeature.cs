/*
 * Groups feature whose Name getter returns null and whose IsAvailable getter always returns true,
 * both marked as not inlinable.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace GroupsFeatures
{
    internal sealed class ZendaRiaGroupsFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }
    }
}
