/*
 * Provides a feature that keeps its inherited name and always reports itself available.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace Features
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name => base.Name;
        public override bool IsAvailable => true;

    }
}
