using System;
using ValbeZa.Server.DataModels;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Sends push notifications to the user's mobile apps.
    /// </summary>
    public interface IMobileNotificationsManager : IPlugin
    {
        /// <summary>
        /// When false, nothing should be sent.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Sends asynchronously a given notification.
        /// </summary>
        /// <param name="notification">instance of sending notification</param>
        /// <param name="expiry">expiry date</param>
        /// <param name="queueNotification">push notification to queue if not sent successfully</param>
        /// <param name="onComplete">completion callback handler</param>
        void SendNotification(
            MobileNotificationBodyTemplate notification,
            DateTime? expiry = null,
            bool queueNotification = true,
            AsyncOperationResultHandler onComplete = null);
    }
}
