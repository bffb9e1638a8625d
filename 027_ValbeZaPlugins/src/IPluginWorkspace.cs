/*
 * Plugin that saves its workspace state from the GUI item states and restores items or its own
 * state, given an int-keyed map of workspace items.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IPluginWorkspace : IPlugin
    {
        IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states);
        void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states);
        BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates);
    }
}
