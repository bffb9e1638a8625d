/*
 * Defines a feature that is always available and takes its name from GetDisplayName on each read.
 */
namespace Features {
	using ValbeZa.Plugins.Features;
	using System.Runtime.CompilerServices;

	sealed partial class DefaultFeature : FeatureBase
	{
		public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return GetDisplayName();
			}
		}

		public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get
			{
				// No condition is checked, so availability never depends on runtime state.
				return true;
			}
		}
	}
}
