/*
 * Defines a feature that always reports itself available and gives a null name.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
#pragma warning disable CS1591

internal sealed class AvailableFeature : FeatureBase
{
	public override string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
	}

	public override bool IsAvailable
	{
		// NoInlining keeps each getter an actual method call at runtime.
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return true;
		}
	}
}
