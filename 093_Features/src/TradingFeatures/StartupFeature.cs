/*
 * Defines a plugin feature that is always available and whose name is null.
 */
using ValbeZa.Plugins.Features;

namespace TradingFeatures
{
	internal sealed class StartupFeature
		: FeatureBase
	{
		public override string Name
		{
			get
			{
				return default(string);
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
