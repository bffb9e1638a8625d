/*
 * Feature named from a localized resource string and available only when the core instance
 * supports the "support_tickets" key.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.GuiManager
{
	sealed class SupportTicketsFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.SupportTicket;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("support_tickets");
			}
		}
	}
}
