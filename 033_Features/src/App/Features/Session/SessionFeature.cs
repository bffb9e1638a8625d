/*
 * Declares another feature type, overriding the base name and availability properties with fixed
 * results.
 */
namespace App.Features.Session
{
    using System.Runtime.CompilerServices;

    internal sealed class SessionFeature:ValbeZa.Plugins.Features.FeatureBase
    {
		public override string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Callers reading Name get null, so they must handle a missing name.
				return null;
			}
		}
		
		public override bool IsAvailable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return true;
			}
		}
	}
}
