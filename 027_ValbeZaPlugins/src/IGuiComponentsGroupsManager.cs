/*
 * Plugin contract for GUI component groups. It creates, edits and removes groups and looks them up
 * by id. A notification comes from CreateNotification and goes to NotifyGroup together with the
 * group and the initiating control. GetGroupState takes the same group and control and returns a
 * notification. Notification, GatherGroupState and Changed events are exposed alongside.
 */
using System.Collections.Generic;
using System.Drawing;
using System;

namespace ValbeZa.Plugins
{
    public interface IGuiComponentsGroupsManager : IPlugin
    {
        IEnumerable<IGuiComponentsGroup> Groups { get; }
        IGuiComponentsGroup CreateGroup(string name, string description, Color color);
        void EditGroup(IGuiComponentsGroup gr, string name, string description, Color color);
        void RemoveGroup(IGuiComponentsGroup gr);

        IGuiComponentsGroup GetGroupById(int id);

        IGuiComponentsGroupNotification CreateNotification();
        void NotifyGroup(IGuiComponentsGroup gr, IControl initiator, IGuiComponentsGroupNotification notification);
        IGuiComponentsGroupNotification GetGroupState(IGuiComponentsGroup gr, IControl initiator);

        void ShowManager();
        /// <summary>
        /// Unlike the three-argument CreateGroup, this one returns nothing and hands the new group
        /// to the given callback.
        /// </summary>
        void CreateGroup(Action<IGuiComponentsGroup> onNewGroupCreated);

        event EventHandler<GuiComponentsGroupNotificationEventArgs> Notification;
        event EventHandler<GuiComponentsGroupNotificationEventArgs> GatherGroupState;
        event EventHandler<GuiComponentsGroupEventArgs> Changed;
    }
}
