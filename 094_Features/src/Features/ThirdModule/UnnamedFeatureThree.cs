/*
 * Declares a sealed feature whose name is null and which always reports availability.
 */
using ValbeZa.Plugins.Features;

namespace Features.ThirdModule
{
    internal sealed class UnnamedFeatureThree : FeatureBase
    {
        public override string Name => null;

        public override bool IsAvailable => true;
    }
}
