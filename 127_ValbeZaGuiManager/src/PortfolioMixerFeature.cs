/*
 * Feature named from a localized resource string and available only when the core instance
 * supports the "portfolio_mixer" key.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.GuiManager
{
	sealed class PortfolioMixerFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.PortfolioMixer;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("portfolio_mixer");
			}
		}
	}
}
