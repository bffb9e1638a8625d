/*
 * A sealed feature that always reports itself available and returns a null name.
 */
using ValbeZa.Plugins.Features;

namespace App.Plugins.Features
{
    internal sealed class AvailableFeature : FeatureBase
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
