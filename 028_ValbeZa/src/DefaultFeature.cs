/*
 * Defines a sealed feature whose name is null and which always reports itself available.
 */
using ValbeZa.Plugins.Features;

internal sealed class DefaultFeature : FeatureBase
{
    public override string Name { get; } = null;

    public override bool IsAvailable { get; } = true;
}
