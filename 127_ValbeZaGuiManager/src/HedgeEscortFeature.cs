/*
 * Feature named from a localized resource string and available only when the core instance
 * supports the "hedge_escort" key.
 */
using ValbeZa.Plugins.Features;


namespace ValbeZa.GuiManager
{
	public sealed class HedgeEscortFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.HedgeEscort;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("hedge_escort");
			}
		}
	}
}
