/*
 * Workspace state for the price alerts panel, holding the caption flag (true by default) and the
 * grid layout (null until set). AlertManagerControl.Save fills it, and the control's state
 * constructor reads the flag back.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;

namespace ValbeZa.AlertManager
{
    public class PriceAlertsWorkspaceItemState : WorkspaceItemState
    {
        bool isDefaultCaption = true;

        public override Guid PluginId { get { return AlertManager.PluginId; } }

        public DGVState DGV { get { return dgvState; } set { dgvState = value; } }
        private DGVState dgvState = null;

        public bool IsDefaultCaption
        {
            get { return isDefaultCaption; }
            set { isDefaultCaption = value; }
        }

        // Needed for deserializing
        public PriceAlertsWorkspaceItemState()
        {
        }
    }
}
