/*
 * A feature plugin type whose overridden Name and IsAvailable are get-only auto-properties with
 * NoInlining getters, so each read goes through a call.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace EmptyNameFeatures
{
	internal sealed class EmptyNameFeature : FeatureBase
	{
		public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
