/*
 * A feature that overrides Name to return null and reports itself available unconditionally.
 */
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;

namespace Features.NullNameThree
{
	internal sealed class NullNameFeatureThree : FeatureBase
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
