/*
 * Feature subclass that always reports itself available and gives a null name; neither getter may
 * be inlined.
 */
using System.Runtime.CompilerServices;
namespace AvailableFeatures {
	
	internal sealed class AlwaysAvailableFeature : ValbeZa.Plugins.Features.FeatureBase {
		public override string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		public override bool IsAvailable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
		}
		
	}
}
