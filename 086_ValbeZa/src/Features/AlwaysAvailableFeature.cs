/*
 * A feature that always reports itself available by overriding the base class's name and
 * availability properties.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Features
{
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
				// No condition is checked, so every call returns true.
				return true;
			}
		}
	}
}
