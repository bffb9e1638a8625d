/*
 * Saved workspace state for a groups view. It reports the plugin manager's id, which ties the
 * state to that plugin, and carries the groups grid's layout, which stays null until set.
 */
using System;
using ValbeZa.Controls;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using ValbeZa.Helper;
using ValbeZa.ZendaRia.ZendaRiaServices;

namespace ValbeZa.ZendaRia.Controls.Groups
{
    public sealed class ZendaRiaYardsWorkspaceState : ValbeZa.Plugins.WorkspaceItemState
    {

        /// <summary>
        /// Every instance returns the same static id, so all saved states of this type name one
        /// plugin.
        /// </summary>
        public override System.Guid PluginId
        {
            get
            {
                return ValbeZa.ZendaRia.ZendaRiaManager.PluginId;
            }
        }

        private ValbeZa.Helper.DGVState _GroupsGridState = null;

        public ValbeZa.Helper.DGVState GroupsGridState
        {
            get
            {
                return this._GroupsGridState;
            }
            set
            {
                this._GroupsGridState = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the ZendaRiaYardsWorkspaceState class.
        /// </summary>
        public ZendaRiaYardsWorkspaceState()
        {
        }
    }

}
