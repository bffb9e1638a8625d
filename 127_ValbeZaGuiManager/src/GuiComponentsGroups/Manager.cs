using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.GuiComponentsGroups
{
    public sealed class Manager : PluginBaseImpl, IGuiComponentsGroupsManager
    {
        /// <summary>
        /// Fixed plugin identity returned by Id. Keep it unchanged, because a different value makes
        /// the plugin a different plugin to anything that looks it up by Id.
        /// </summary>
        private static readonly Guid pluginId = new Guid("0FA2F303-03EC-47E6-AD6D-CAC0049D8E92");

        /// <summary>
        /// Groups keyed by integer id, the same key GetGroupById takes.
        /// </summary>
        private readonly Dictionary<int, GuiComponentsGroup> groups;
        private EventHandler<GuiComponentsGroupNotificationEventArgs> notification;
        private EventHandler<GuiComponentsGroupNotificationEventArgs> gatherGroupState;
        private EventHandler<GuiComponentsGroupEventArgs> changed;

        public override Guid Id => pluginId;

        public override string Name => Properties.Resources.Str_Groups;

        public override string Description => null;

        /// <summary>
        /// Init receives the core instance, and the plugin does its setup here rather than in the
        /// constructor.
        /// </summary>
        public override void Init(ICore core)
        {

        }

        public IEnumerable<IGuiComponentsGroup> Groups => null;

        /// <summary>
        /// This overload returns the new group to the caller, while the overload taking a callback
        /// hands the group to onNewGroupCreated.
        /// </summary>
        public IGuiComponentsGroup CreateGroup(string name, string description, Color color)
        {
            return null;
        }

        public void EditGroup(IGuiComponentsGroup gr, string name, string description, Color color)
        {

        }

        public void RemoveGroup(IGuiComponentsGroup gr)
        {

        }

        public IGuiComponentsGroup GetGroupById(int id)
        {
            return null;
        }

        public IGuiComponentsGroupNotification CreateNotification()
        {
            return null;
        }

        /// <summary>
        /// The initiator identifies the control that sent the notification, so handlers can tell it
        /// apart from the other members of the group.
        /// </summary>
        public void NotifyGroup(IGuiComponentsGroup gr, IControl initiator, IGuiComponentsGroupNotification notification)
        {

        }

        /// <summary>
        /// Answers with a notification built from the group's state, gathered on behalf of the
        /// initiator.
        /// </summary>
        public IGuiComponentsGroupNotification GetGroupState(IGuiComponentsGroup gr, IControl initiator)
        {
            return null;
        }

        public void ShowManager()
        {

        }

        /// <summary>
        /// Custom accessors wrap the private notification field rather than a compiler-generated
        /// backing field.
        /// </summary>
        public event EventHandler<GuiComponentsGroupNotificationEventArgs> Notification
        {
            add { }
            remove { }
        }

        public event EventHandler<GuiComponentsGroupNotificationEventArgs> GatherGroupState
        {
            add { }
            remove { }
        }

        public event EventHandler<GuiComponentsGroupEventArgs> Changed
        {
            add { }
            remove { }
        }

        private void HandleChanged(IGuiComponentsGroup group, ChangeAction action)
        {

        }

        private void HandleNotification(GuiComponentsGroupNotificationEventArgs args)
        {

        }

        private void HandleGatherGroupState()
        {

        }

        public Manager()
        {
        }

        /// <summary>
        /// Reads one row from the SQL Server Compact reader, and the result reports whether the row
        /// was accepted.
        /// </summary>
        private bool Parse(SqlCeDataReader reader)
        {
			return true;
        }

        public void CreateGroup(Action<IGuiComponentsGroup> onNewGroupCreated)
        {
        }
    }
}
