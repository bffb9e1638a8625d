using System;
using System.Collections.Generic;
using ValbeZa.CoreComponents.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.AlroniaSpace
{
    /// <summary>
    /// The space's toolbar item and its control, shown as a document of the main window.
    /// </summary>
    public sealed partial class AlroniaSpace
    {
        private void LoadDelayed()
        {
            var item = Core.ToolbarManager.AddManagedDropDownItem(null, Resources.Str_NavMenuItemsHelper_AlroniaSpaceBtnText ?? Name, Description, null, null, null, true);
            item.Click += delegate { this.ShowControl(); };
        }

        private void EnsureControl()
        {
            if (this.control == null || this.control.IsClosed || this.control.IsDisposed)
                this.InitializeControl();
        }

        private void SetupControl()
        {
            this.control.BackClick += this.OnBackClick;
            this.control.ForwardClick += this.OnForwardClick;
            this.control.Closed += (sender, e) => this.control = null;
        }

        private void ShowControl()
        {
            this.EnsureControl();
            if (this.control != null && this.control.Parent == null)
                Core.GuiManager?.HostManager?.AddControl(this.control, Name, Description);
        }

        /// <summary>
        /// The space's tab, open when the main window closes, is kept with the workspace (the main window saves only
        /// its own documents), and the next start shows it again on its page.
        /// </summary>
        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            return this.control != null && this.control.Parent != null ? this.control.Save(guiStates) : null;
        }

        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            if (this.Restore(state as WorkspaceItemState, states) != null)
                Core.GuiManager?.HostManager?.AddControl(this.control, Name, Description);
        }
    }
}
