/*
 * Defines a feature with a fixed name that always reports itself available.
 */
namespace Features
{

internal sealed class AlwaysAvailableFeature : ValbeZa.Plugins.Features.FeatureBase
{
	/// <summary>
	/// Returns null, so callers get no default label.
	/// </summary>
	public static string GetDefaultLabel() => null;
	public override string Name => "OrderStream Listener";
	public override bool IsAvailable => true;
}
}
