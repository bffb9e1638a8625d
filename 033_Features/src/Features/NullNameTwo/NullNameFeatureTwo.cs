/*
 * A feature with a null Name and an IsAvailable property that is always true.
 */
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;

namespace Features.NullNameTwo
{
	internal sealed class NullNameFeatureTwo : FeatureBase
	{
		public override string Name
		{
			get
			{
				// The override supplies no name at all.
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
