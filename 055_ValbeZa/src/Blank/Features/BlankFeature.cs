/*
 * Supplies a FeatureBase subclass whose name and placeholder text are null and which reports
 * itself available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Blank.Features;

internal sealed class BlankFeature : FeatureBase
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static string GetPlaceholderText()
	{
		return null;
	}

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
			// Constant true, so availability never depends on any state.
			return true;
		}
	}
}
