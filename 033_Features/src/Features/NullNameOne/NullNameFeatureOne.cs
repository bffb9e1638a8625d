/*
 * A feature whose Name override returns null and whose IsAvailable is constantly true.
 */
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;

namespace Features.NullNameOne
{
	internal sealed class NullNameFeatureOne : FeatureBase
	{
		public override string Name
		{
			get
			{
				// Null, not an empty string, is returned.
				return null;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				// Unconditional, with no state consulted.
				return true;
			}
		}
	}
}
