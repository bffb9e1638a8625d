/*
 * Supplies a sealed FeatureBase subclass whose Name is null and whose IsAvailable is always true.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetThree
{
	internal sealed class NamelessFeatureThree : FeatureBase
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
