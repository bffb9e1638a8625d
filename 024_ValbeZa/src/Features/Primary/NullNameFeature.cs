using ValbeZa.Plugins.Features;

namespace Features.Primary
{
	internal sealed class NullNameFeature : FeatureBase
	{
		/// <summary>
		/// Returns null for the name, so code that reads Name must handle null.
		/// </summary>
		public override string Name => null;

		public override bool IsAvailable => true;
	}
}
