/*
 * Declares a plugin feature whose name is null and which always reports itself available.
 */
using ValbeZa.Plugins.Features;

namespace PluginFeatures
{ 	
	internal sealed class AlwaysAvailableFeature: FeatureBase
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
