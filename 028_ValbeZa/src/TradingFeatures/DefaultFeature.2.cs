/*
 * A feature with a null name that reports itself available in every case.
 */
namespace TradingFeatures
{
	internal sealed class DefaultFeature : ValbeZa.Plugins.Features.FeatureBase
	{

		public override string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Callers reading Name receive null rather than any text.
				return null;
			}
		}
		public override bool IsAvailable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// No state or input is checked, so availability never changes.
				return true;
			}
		}
	}
}
