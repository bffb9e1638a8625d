/*
 * Declares a feature whose name is null and which always reports itself as available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Features
{
	internal sealed class PlaceholderFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Callers reading Name must handle null.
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
}
