using ValbeZa.Plugins.Features;

namespace Features.Tertiary
{
	internal sealed class DefaultFeature : FeatureBase
	{
		/// <summary>
		/// Has a null name and is always available, so it cannot be switched off.
		/// </summary>
		public override string Name => null;

		public override bool IsAvailable => true;
	}
}
