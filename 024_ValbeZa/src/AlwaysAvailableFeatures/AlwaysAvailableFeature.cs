/*
 * Unnamed feature that is always on: the Name getter returns null and the IsAvailable getter
 * returns true unconditionally.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace AlwaysAvailableFeatures;

internal sealed class AlwaysAvailableFeature : FeatureBase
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return true;
		}
	}
}
