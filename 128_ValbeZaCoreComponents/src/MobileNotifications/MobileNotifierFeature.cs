/*
 * Declares a mobile notifier feature whose name is a constant string and whose availability is
 * hard-coded to true.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.MobileNotifications
{
    internal sealed class MobileNotifierFeature : FeatureBase
    {
        public override string Name => "Mobile Notifier Feature";

        public override bool IsAvailable => true;
    }
}
