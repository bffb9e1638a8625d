using System;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Server.DataModels;

namespace ValbeZa.CoreComponents.MobileNotifications
{
    /// <summary>
    /// Plugin entry point for phone notifications: trade events go to the main service session for each enabled notifier.
    /// </summary>
    public sealed class MobileNotificationsManager : PluginBaseImpl, IMobileNotificationsManager
    {
        public override Guid Id => new Guid("01DD7037-2C35-4A9B-8B18-2FD60FFA4DB0");
        public override string Name { get; } = "Mobile Notifications";
        public override string Description { get; }

        public override void Init(ICore core)
        {
            base.Init(core);
            _systemNotificationsHandler = new SystemNotificationsHandler(this);
        }

        public override Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Load()
        {
            _systemNotificationsHandler.Init();
        }

        private SystemNotificationsHandler _systemNotificationsHandler = null;

        public bool IsEnabled => true;

        /// <summary>
        /// Hands the notification to the main service session for each enabled mobile notifier of the user's that has
        /// its device.
        /// </summary>
        public void SendNotification(MobileNotificationBodyTemplate notification, DateTime? expiry = null, bool queueNotification = true, Plugins.AsyncOperationResultHandler onComplete = null)
        {
            var notifiers = Core?.PreferenceManager?.MobileNotifiers?.Notifiers;
            if (notifiers == null || Core.TelteNor == null)
                return;
            foreach (var notifier in notifiers.Where(n => n.IsEnabled && !string.IsNullOrEmpty(n.Target?.DeviceId)))
                Core.TelteNor.SendMobileNotification(notifier.Target, notification, expiry, queueNotification, onComplete);
        }

    }
}
