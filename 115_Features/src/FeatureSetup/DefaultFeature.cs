/*
 * Supplies a FeatureBase feature whose name is null and which always reports itself available.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace FeatureSetup;

internal sealed class DefaultFeature : FeatureBase
{
	public override string Name
	{
		// NoInlining keeps each getter a separate call instead of letting it be inlined.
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
