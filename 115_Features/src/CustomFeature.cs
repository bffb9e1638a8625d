/*
 * Defines a sealed feature type whose availability check unconditionally returns true.
 */
using ValbeZa.Plugins.Features;

internal sealed class CustomFeature : FeatureBase
{
	public override string Name => "";

	public override bool IsAvailable => true;
}
