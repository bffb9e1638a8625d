/*
 * Declares a feature that always reports itself available, with a null Name.
 */
using ValbeZa.Plugins.Features;

namespace Features.Alpha
{
	internal sealed class AlphaFeature : FeatureBase
	{
		public override string Name { get; } = null;

		/// <inheritdoc />
		public override bool IsAvailable { get; } = true;
	}
}
