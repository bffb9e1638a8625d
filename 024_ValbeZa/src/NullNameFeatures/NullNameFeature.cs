/*
 * Feature whose Name getter returns null and whose IsAvailable getter returns true, with no
 * conditions checked.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace NullNameFeatures;

internal sealed class NullNameFeature : FeatureBase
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
