/*
 * Event data for a notification sent to a GUI component group: it carries the group, the control
 * that started the notification and the notification itself, all read-only.
 */
using System;

namespace ValbeZa.Plugins
{
    public class GuiComponentsGroupNotificationEventArgs : EventArgs
    {
        private readonly IGuiComponentsGroup group;
        private readonly IControl initiator;
        private readonly IGuiComponentsGroupNotification notification;

        /// <summary>
        /// None of the three values is checked for null; each is stored as given and never changes
        /// after construction.
        /// </summary>
        public GuiComponentsGroupNotificationEventArgs(
            IGuiComponentsGroup @group,
            IControl initiator,
            IGuiComponentsGroupNotification notification)
        {
            this.group = @group;
            this.initiator = initiator;
            this.notification = notification;
        }

        public IGuiComponentsGroup Group
        {
            get
            {
                return this.group;
            }
        }

        public IControl Initiator
        {
            get
            {
                return this.initiator;
            }
        }

        public IGuiComponentsGroupNotification Notification
        {
            get
            {
                return this.notification;
            }
        }
    }
}
