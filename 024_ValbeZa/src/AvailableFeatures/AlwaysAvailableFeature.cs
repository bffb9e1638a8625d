/*
 * A feature plugin type that overrides FeatureBase's Name and IsAvailable with get-only
 * auto-properties, each getter marked NoInlining so every read is a real call.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace AvailableFeatures
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
