/*
 * Defines a feature that reports itself available unconditionally and returns a null name.
 */
using ValbeZa.Plugins.Features;

namespace CustomFeatures
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		public override string Name
		{
			get { return null; }
		}

		public override bool IsAvailable
		{
			get { return true; }
		}
	}
}
