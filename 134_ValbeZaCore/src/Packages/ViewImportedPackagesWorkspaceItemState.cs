/*
 * Workspace state that holds grid state and a caption flag starting true, and is tied to the
 * package manager's plugin id.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;

namespace ValbeZa.Core.Packages
{
    public class ViewImportedPackagesWorkspaceItemState : WorkspaceItemState
    {
        public DGVState Dgv { get; set; }

		private bool _IsDefaultCaption = true;
		public bool IsDefaultCaption { get => _IsDefaultCaption; set => _IsDefaultCaption = value; }

		public override Guid PluginId { get => PackageManager.PluginId; }
    }
}
