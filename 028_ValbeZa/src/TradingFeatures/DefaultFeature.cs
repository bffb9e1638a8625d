/*
 * Defines a feature with a null name that reports itself available unconditionally, by overriding
 * two FeatureBase properties.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace TradingFeatures
{
    internal sealed class DefaultFeature : FeatureBase
    {
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Callers reading Name get null here, not an empty string.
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
