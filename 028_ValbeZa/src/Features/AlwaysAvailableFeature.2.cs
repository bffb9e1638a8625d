/*
 * Feature that always reports itself available.
 */
using ValbeZa.Plugins.Features;

namespace Features
{ 
internal sealed class AlwaysAvailableFeature : FeatureBase
{
/// <summary>
/// No name is given: Name returns null, not a string.
/// </summary>
public override string Name { get { return null; } }
public override bool IsAvailable { get { return true; } }
}
}
