/*
 * Feature named from a localized resource string and available only when the core instance
 * supports the "print" key.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.GuiManager
{
	sealed class PrintFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.PrintFeature;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("print");
			}
		}
	}
}
