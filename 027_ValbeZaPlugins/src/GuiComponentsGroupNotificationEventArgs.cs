using System;

namespace ValbeZa.Plugins
{
    public class GuiComponentsGroupNotificationEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly fields can be assigned only in the constructor.
        /// </summary>
        private readonly IGuiComponentsGroup group;
        private readonly IControl initiator;
        private readonly IGuiComponentsGroupNotification notification;

        public GuiComponentsGroupNotificationEventArgs(
            IGuiComponentsGroup @group,
            IControl initiator,
            IGuiComponentsGroupNotification notification)
        { }

        public IGuiComponentsGroup Group
        {
            get
            {
                // Returns null, so handlers must not dereference Group.
                return null;
            }
        }

        public IControl Initiator
        {
            get
            {
                // Returns null for every instance.
                return null;
            }
        }

        public IGuiComponentsGroupNotification Notification
        {
            get
            {
                // Returns null, so a handler has no notification to read.
                return null;
            }
        }
    }
}
