/*
 * Defines a FeatureBase subclass with a null Name that always reports itself available.
 */
using ValbeZa.Plugins.Features;

namespace FeatureSetOne
{
	internal sealed class NamelessFeatureOne : FeatureBase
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
