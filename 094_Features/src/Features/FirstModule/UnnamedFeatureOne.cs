/*
 * Declares a sealed feature whose name is null and which always reports availability.
 */
using ValbeZa.Plugins.Features;

namespace Features.FirstModule
{
    internal sealed class UnnamedFeatureOne : FeatureBase
    {
        public override string Name => null;

        public override bool IsAvailable => true;
    }
}
