/*
 * Defines a feature whose Name getter returns null and whose IsAvailable getter always returns
 * true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace MarketFeatures
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Code that reads Name gets null rather than text, so it must handle null.
                return null;
            }
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // No state or condition is checked, so this feature always reports itself
                // available.
                return true;
            }
        }
    }
}
