using ValbeZa.Plugins.Features;


namespace ValbeZa.GuiManager
{
	public sealed class HedgeEscortFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return ValbeZa.Resources.HedgeEscort;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				// The feature is offered only when the core reports the hedge_escort key as
				// supported.
				return Core.Instance.IsFeatureSupported("hedge_escort");
			}
		}
	}
}
