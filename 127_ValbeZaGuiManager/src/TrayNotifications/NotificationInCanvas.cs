/*
 * Pairs a tray notification with the time it went on screen; the canvas keeps one in each label's
 * Tag and passes ShowTime to the notification's Expiry check.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.TrayNotifications
{
    internal sealed class NotificationInCanvas
    {
        private readonly ITrayNotification notification;
        private readonly DateTime showTime;

        internal NotificationInCanvas(ITrayNotification notification, DateTime showTime)
        {
            this.notification = notification;
            this.showTime = showTime;
        }

        internal ITrayNotification Notification => notification;

        internal DateTime ShowTime => showTime;
    }
}
