/*
 * Defines a feature with no name that always reports itself as available, by overriding two
 * properties of the feature base.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace Trading.Features
{
	internal sealed class DefaultFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The name is null rather than an empty string.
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
