/*
 * Workspace state for a time alerts panel: a caption flag that defaults to true, grid state that
 * stays null until set, and the panel's dock position.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;

namespace ValbeZa.AlertManager
{
    public class TimeAlertsWorkspaceItemState : WorkspaceItemState
    {
        bool isDefaultCaption = true;

        /// <summary>
        /// Both alert state classes report the alert manager's plugin id.
        /// </summary>
        public override Guid PluginId { get { return AlertManager.PluginId; } }

        public DGVState DGV { get { return dgvState; } set { dgvState = value; } }
        private DGVState dgvState = null;

        /// <summary>
        /// Where the panel stood in its window.
        /// </summary>
        public System.Windows.Forms.DockStyle Dock { get; set; }

        public bool IsDefaultCaption
        {
            get { return isDefaultCaption; }
            set { isDefaultCaption = value; }
        }

        // Needed for deserializing
        public TimeAlertsWorkspaceItemState()
        {
        }
    }
}
