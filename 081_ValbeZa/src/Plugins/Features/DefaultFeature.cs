/*
 * A sealed feature that is always available and reports no name.
 */
using ValbeZa.Plugins.Features;

namespace Plugins.Features
{
	sealed class DefaultFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				// For string, default is null.
				return default;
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
