/*
 * A feature plugin type that overrides FeatureBase's Name and IsAvailable with get-only
 * auto-properties whose getters are kept from being inlined.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace BaseFeatures
{
	internal sealed class BaseYardFeature : FeatureBase
	{
		public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
