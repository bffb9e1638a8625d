/*
 * Feature named from a localized resource string and available only when the core instance
 * supports "send_mail".
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.GuiManager
{
	sealed class MailFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.SendMail;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("send_mail");
			}
		}
	}
}
