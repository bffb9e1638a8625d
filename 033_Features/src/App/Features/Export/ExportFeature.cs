/*
 * Supplies a feature type whose overridden properties give a null name and constant availability.
 */
namespace App.Features.Export
{
    using System.Runtime.CompilerServices;

    internal sealed class ExportFeature:ValbeZa.Plugins.Features.FeatureBase
    {
		public override string Name {
			// NoInlining keeps the JIT from inlining this getter, so each read is a real call.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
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
