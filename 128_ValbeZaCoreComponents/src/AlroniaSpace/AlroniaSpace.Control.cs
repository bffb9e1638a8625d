using System;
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
    }
}
