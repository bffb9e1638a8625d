/*
 * Declares a feature that always reports itself available, with a null Name.
 */
using ValbeZa.Plugins.Features;

namespace Features.Gamma
{
	internal sealed class GammaFeature : FeatureBase
	{
		public override string Name { get; } = null;

		/// <inheritdoc />
		public override bool IsAvailable { get; } = true;
	}
}
