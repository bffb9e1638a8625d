/*
 * Defines a feature whose name getter returns null and whose availability getter always returns
 * true.
 */
using ValbeZa.Plugins.Features;

namespace App.Features
{
	internal sealed class DefaultFeature : FeatureBase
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
