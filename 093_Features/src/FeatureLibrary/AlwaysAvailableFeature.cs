/*
 * A feature whose availability check returns true on every call, and whose name is null rather
 * than text.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace FeatureLibrary
{
internal sealed class AlwaysAvailableFeature
	: FeatureBase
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
				// No condition is checked.
				return true;
			}
		}
	}
}
