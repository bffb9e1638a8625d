/*
 * Connects the core's message handler to the message list and to single-message windows.
 * Notifications from the handler are moved onto the GUI thread and routed: into the open list if
 * there is one, otherwise to a dialog for high priority or to a tray notification. _ctlMessages
 * holds at most one list. It is created lazily or from a saved workspace state, and the list
 * clears it when it closes. The list is saved with the workspace only while it has a parent.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;

namespace ValbeZa.Core.AlroniaMessagesViewer
{
    public sealed class Manager : PluginBaseImpl
    {
        private CtlMessages _ctlMessages;

        /// <summary>
        /// The state class returns this Id as its PluginId, tying saved list states to this plugin.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("51EB2BF4-469F-4BEB-ADD9-3A74CF7FDAF5");

        public override Guid Id => PluginId;
        public override string Name => "Server Messages";
        public override string Description => null;

        public override void Init(ICore core)
        {
            base.Init(core);
            // Paired with the unsubscribe in PreUnload.
            core.MessageHandler.ShowNotification += MessageHandler_ShowNotification;
        }

        private ICore TheCore => Core;

        public override void Load()
        {
            BaseWorkspaceItemState.RegisterType(typeof(ServerMessagesViewerWorkspaceItemState));
        }

        public override void PreUnload()
        {
            TheCore.MessageHandler.ShowNotification -= MessageHandler_ShowNotification;
        }

        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var wState = state as ServerMessagesViewerWorkspaceItemState;
            // States of any other type restore nothing.
            if (wState == null)
                return null;

            _ctlMessages = new CtlMessages(this, wState);
            return _ctlMessages;
        }

        /// <summary>
        /// The list, open when the main window closes, is kept with the workspace (the main window saves only its own
        /// documents), and the next start shows it again.
        /// </summary>
        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            return _ctlMessages != null && _ctlMessages.Parent != null ? _ctlMessages.Save(guiStates) : null;
        }

        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            // The restored list is added to the host manager under the plugin's name. A missing
            // GUI or host manager skips this.
            var restored = Restore(state as WorkspaceItemState, states) as IControl;
            if (restored != null)
                TheCore.GuiManager?.HostManager?.AddControl(restored, Name, Name);
        }

        private void ShowMessagesViewer()
        {
            var ctlMessages = GetMessagesControl();
            // A list already in a host is reused; a new window is created only when it has none.
            if (ctlMessages.ControlHost == null)
                TheCore.GuiManager.CreateWindow(ctlMessages, Name, new CreateWindowSettings { WindowTitle = ctlMessages.DefaultCaption })?.Show();
        }

        internal void CtlMessagesClosed()
        {
            _ctlMessages = null;
        }

        private void MessageHandler_ShowNotification(object sender, EventArgs<IServerMessage> e)
        {
            var gui = TheCore.GuiManager;
            if (gui == null)
                return;

            // Without a GUI manager the notification is dropped.
            gui.BeginInvoke(() => ShowMessage(e.Value));
        }

        /// <summary>
        /// An open list shows the message; otherwise a high-priority one opens at once and any other
        /// comes as a tray notification.
        /// </summary>
        private void ShowMessage(IServerMessage msg)
        {
            if (_ctlMessages != null)
                ShowMessageInViewer(msg);
            else if (msg.Priority == MessagePriority.High)
                ShowMessageDialog(msg);
            else
                ShowMessageAsNofication(msg);
        }

        internal void ShowMessageAsNofication(IServerMessage msg)
        {
            var trayNotifications = TheCore.GuiManager?.TrayNotificationsManager;
            if (trayNotifications == null)
                return;

            // The notification Id is "ServerMessage" plus the message Id, so Id 42 gives
            // ServerMessage42. It lasts one minute, and clicking it opens the message dialog.
            trayNotifications.ShowNotification(new TrayNotification("ServerMessage" + msg.Id, msg.Name, TimeSpan.FromMinutes(1),
                n => ShowMessageDialog(msg)));
        }

        public void ShowMessageDialog(IServerMessage msg)
        {
            // Each call builds a new message control and window. Nothing else keeps the control,
            // so the Closed handler disposes it.
            var ctlMessage = new CtlMessage(TheCore, msg);
            ctlMessage.Closed += MessageDialog_Closed;
            TheCore.GuiManager.CreateWindow(ctlMessage, msg.Name, new CreateWindowSettings { WindowTitle = msg.Name, ShowInTaskbar = false })?.Show();
        }

        private static void MessageDialog_Closed(object sender, EventArgs e)
        {
            var ctlMessage = (CtlMessage)sender;
            ctlMessage.Closed -= MessageDialog_Closed;
            ctlMessage.Dispose();
        }

        private void ShowMessageInViewer(IServerMessage msg)
        {
            ShowMessagesViewer();
            // ShowMessagesViewer always leaves _ctlMessages set, so SelectMessage can follow at
            // once.
            _ctlMessages.SelectMessage(msg);
        }

        private CtlMessages GetMessagesControl()
        {
            // A list made here starts from a fresh state: default caption and no saved grid
            // layout.
            return _ctlMessages ?? (_ctlMessages = new CtlMessages(this, new ServerMessagesViewerWorkspaceItemState()));
        }
    }
}
