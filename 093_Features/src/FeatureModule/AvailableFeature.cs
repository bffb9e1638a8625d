/*
 * Supplies a sealed plugin feature whose name getter yields null and whose availability getter
 * always yields true.
 */
using ValbeZa.Plugins;
using FeatureModule;
namespace FeatureModule
{
    internal sealed class AvailableFeature : ValbeZa.Plugins.Features.FeatureBase
	{
		public override string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => null;
		}
		
		public override bool IsAvailable
		{
			// NoInlining keeps this getter a real call that the JIT never inlines into callers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => true;
		}
	}
}
