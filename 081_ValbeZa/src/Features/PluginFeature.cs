/*
 * A feature that always reports itself available and gives null as its name.
 */
using ValbeZa.Plugins.Features;
namespace Features
{
	internal sealed class PluginFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return null;
			}
		}
		public override bool IsAvailable
		{
			get
			{
				return true;
			}
		}
	}
}
