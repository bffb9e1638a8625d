/*
 * A feature that reports a null name and is always available; NoInlining keeps each getter a real
 * call instead of an inlined constant.
 */
namespace DefaultFeatures {
	internal sealed class DefaultFeature : global::ValbeZa.Plugins.Features.FeatureBase {
		public override string Name {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Callers reading Name receive null.
				return null;
			}
		}

		public override bool IsAvailable {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return true;
			}
		}
	}
}
