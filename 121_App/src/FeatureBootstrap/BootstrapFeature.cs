/*
 * A sealed feature whose overridden properties give a null name and report it as available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace FeatureBootstrap
{
	internal sealed class BootstrapFeature : FeatureBase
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
				// Returned unconditionally, without checking any state or environment.
				return true;
			}
		}
	}
}
