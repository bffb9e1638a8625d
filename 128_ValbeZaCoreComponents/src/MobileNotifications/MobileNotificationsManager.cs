using System;
using ValbeZa.Plugins;
using ValbeZa.Server.DataModels;

namespace ValbeZa.CoreComponents.MobileNotifications
{
    /// <summary>
    /// Plugin entry point for phone notifications; the shown members keep no state and send
    /// nothing.
    /// </summary>
    public sealed class MobileNotificationsManager : PluginBaseImpl, IMobileNotificationsManager
    {
        public override Guid Id => new Guid("01DD7037-2C35-4A9B-8B18-2FD60FFA4DB0");
        public override string Name { get; }
        public override string Description { get; }

        public override void Init(ICore core)
        {

        }

        public override Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Load()
        {
            
        }

        private SystemNotificationsHandler _systemNotificationsHandler = null;

        /// <summary>
        /// Reports enabled unconditionally, even though SendNotification does nothing with its
        /// arguments.
        /// </summary>
        public bool IsEnabled => true;

        public void SendNotification(MobileNotificationBodyTemplate notification, DateTime? expiry = null, bool queueNotification = true, Plugins.AsyncOperationResultHandler onComplete = null)
        {
        }

    }
}
