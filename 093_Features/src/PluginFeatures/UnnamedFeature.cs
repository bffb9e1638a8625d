/*
 * Defines a plugin feature with a constant name that always reports itself as available.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace PluginFeatures
{
	internal sealed class UnnamedFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return "UnnamedFeature";
			}
		}

		public override bool IsAvailable
		{
			get
			{
				// No condition is checked, so every caller sees this feature as available.
				return true;
			}
		}
	}
}
