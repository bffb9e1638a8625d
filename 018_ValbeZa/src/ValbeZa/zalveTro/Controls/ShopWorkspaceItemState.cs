using System;
using ValbeZa.Plugins;

namespace ValbeZa.zalveTro.Controls
{
    /// <summary>
    /// State of browser.
    /// </summary>
    public sealed class ShopWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Identifier.
        /// </summary>
        public override Guid PluginId
        {
            // Ties saved state to this plugin's id so it is restored by the same plugin.
            get { return zalveTroManager.PluginId; }
        }
    }
}
