/*
 * Subclass of FeatureBase whose Name override returns null and whose IsAvailable override always
 * returns true.
 */
using ValbeZa.Plugins.Features;

namespace Ridge
{
	internal sealed class RidgeFeature : FeatureBase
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
