/*
 * A FeatureBase subclass built like the other two: null Name, always available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Features.Tertiary
{
	internal sealed class TertiaryFeature : FeatureBase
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
				// No condition is checked, so availability is true in every case.
				return true;
			}
		}
	}
}
