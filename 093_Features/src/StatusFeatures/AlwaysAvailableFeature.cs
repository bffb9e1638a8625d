/*
 * Defines a feature that always reports itself available and whose name is null.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace StatusFeatures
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
				// Constant result; no state or input is consulted.
				return true;
			}
		}
	}
}
