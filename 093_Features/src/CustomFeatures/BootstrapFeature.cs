/*
 * Supplies a feature whose overridden name getter returns null and whose availability getter
 * returns true unconditionally.
 */
namespace CustomFeatures
{
	internal sealed class BootstrapFeature : ValbeZa.Plugins.Features.FeatureBase
	{
		public override string Name
		{
			// NoInlining stops the JIT from inlining these getters into their callers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public override bool IsAvailable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
	}
}
