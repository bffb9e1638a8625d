/*
 * Gives the base feature a literal name and an availability that never changes.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.MobileNotifications
{
	internal sealed class MobileNotifierFeature : FeatureBase
	{
		public override string Name => "Mobile Notifier";
		public override bool IsAvailable => true;
	}
}
