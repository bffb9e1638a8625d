/*
 * Defines a feature type whose two overrides return fixed values: a null name, and available.
 */
namespace App.Features.Tracking
{
    using System.Runtime.CompilerServices;

    internal sealed class TrackingFeature:ValbeZa.Plugins.Features.FeatureBase
    {
		public override string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return null;
			}
		}
		
		public override bool IsAvailable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Availability is unconditional, since nothing is checked before this true is
				// returned.
				return true;
			}
		}
	}
}
