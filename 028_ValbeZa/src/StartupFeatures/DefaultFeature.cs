/*
 * Defines a feature with a null name that is always available.
 */
using ValbeZa.Plugins;
namespace StartupFeatures
{
	internal sealed class DefaultFeature : ValbeZa.Plugins.Features.FeatureBase
	{
		public override string Name => null;
		public override bool IsAvailable => true;
	}
}
