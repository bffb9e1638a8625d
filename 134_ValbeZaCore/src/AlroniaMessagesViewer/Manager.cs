using ValbeZa.Plugins;
using ValbeZa.Plugins.AlroniaInterfaces;
using ValbeZa.Plugins.TelteNor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins.AlroniaDialogs;
using ValbeZa.Plugins.AlroniaForms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;

namespace ValbeZa.Core.AlroniaMessagesViewer
{
    /// <summary>
    /// Plugin that owns the messages list, shows single messages and raises notifications for
    /// incoming server messages.
    /// </summary>
    public sealed class Manager : PluginBaseImpl
    {
        private CtlMessages _ctlMessages;

        /// <summary>
        /// ServerMessagesViewerWorkspaceItemState returns this same value as its PluginId, so saved
        /// list state is matched to this plugin. Both must keep the same value.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("51EB2BF4-469F-4BEB-ADD9-3A74CF7FDAF5");

        public override Guid Id => PluginId;
        public override string Name => "Server Messages";
        public override string Description => null;

        public override void Init(ICore core)
        {
            // Subscribed here and removed in PreUnload. The two must stay paired, or the core
            // keeps a reference to this plugin after it unloads.
            core.MessageHandler.ShowNotification += MessageHandler_ShowNotification;
        }

        public override void Load()
        {
        }

        public override void PreUnload()
        {
            TheCore.MessageHandler.ShowNotification -= MessageHandler_ShowNotification;
        }

        /// <summary>
        /// Rebuilds the messages list from a saved workspace state.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            return null;
        }

        private void ShowMessagesViewer()
        {
        }

        /// <summary>
        /// Called when the list control closes, so the manager can stop using that instance.
        /// </summary>
        internal void CtlMessagesClosed()
        {
        }

        private void MessageHandler_ShowNotification(object sender, EventArgs<IServerMessage> e)
        {
        }

        private void ShowMessage(IServerMessage msg)
        {
        }

        internal void ShowMessageAsNofication(IServerMessage msg)
        {
        }

        public void ShowMessageDialog(IServerMessage msg)
        {
        }

        private static void MessageDialog_Closed(object sender, EventArgs e)
        {
        }

        private void ShowMessageInViewer(IServerMessage msg)
        {
        }

        private CtlMessages GetMessagesControl()
        {
            return null;
        }
    }
}
