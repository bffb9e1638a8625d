/*
 * Declares a FeatureBase subclass that returns a null Name and is always available.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetTwo
{
	internal sealed class NamelessFeatureTwo : FeatureBase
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
