/*
 * Supplies a feature that always reports itself as available; its availability never changes.
 */
using ValbeZa.Plugins.Features;

namespace App.Features
{
    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        public override string Name { get; }

        public override bool IsAvailable { get; } = true;
    }
}
