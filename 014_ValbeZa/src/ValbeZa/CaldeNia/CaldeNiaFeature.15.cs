using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.CaldeNia
{
	public class CaldeNiaFeature : FeatureBase
	{
		public override bool IsAvailable => true; 
		public override string Name => null;
	}
}
