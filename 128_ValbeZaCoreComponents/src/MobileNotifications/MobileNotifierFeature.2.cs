/*
 * Names the push notification client feature with a fixed string and always reports it as
 * available.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.MobileNotifications
{
    internal sealed class MobileNotifierFeature : FeatureBase
    {
        public override string Name => "PushNotificationClient Feature";
        public override bool IsAvailable => true;
    }
}
