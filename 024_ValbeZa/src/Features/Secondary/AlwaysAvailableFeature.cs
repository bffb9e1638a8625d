using ValbeZa.Plugins.Features;

namespace Features.Secondary
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		/// <summary>
		/// Name is always null while IsAvailable is always true.
		/// </summary>
		public override string Name => null;

		public override bool IsAvailable => true;
	}
}
