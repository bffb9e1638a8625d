/*
 * A FeatureBase subclass with a null Name and an IsAvailable getter that returns true.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace Features.Secondary
{
	internal sealed class SecondaryFeature : FeatureBase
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
			// NoInlining keeps this getter a separate call.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
	}
}
