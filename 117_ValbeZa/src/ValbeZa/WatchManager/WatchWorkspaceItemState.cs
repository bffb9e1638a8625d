using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.WatchManager
{
    /// <summary>
    /// One watch list as the workspace keeps it: its instruments and their marks, the fields it
    /// shows (in their order) and their widths, its sort and its filter.
    /// </summary>
    public class WatchWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId
        {
            get { return WatchManager.PluginId; }
        }

        public WatchComponentType WatchType { get; set; }
        public List<string> Symbols { get; set; }
        public List<WatchField> Fields { get; set; }
        public int SortColumn { get; set; } = -1;
        public SortOrder SortOrder { get; set; }
        public string Filter { get; set; }
        /// <summary>The mark colour (ARGB, 0 for none) of each of the Symbols.</summary>
        public List<int> MarkColors { get; set; }
        /// <summary>Each grid column's share of the width.</summary>
        public List<float> ColumnWidths { get; set; }
    }

    /// <summary>
    /// The watch manager's part of the workspace: the open watch lists.
    /// </summary>
    public class WatchManagerWorkspaceState : BaseWorkspaceItemState
    {
        public override Guid PluginId
        {
            get { return WatchManager.PluginId; }
        }

        public List<WatchWorkspaceItemState> Watches { get; set; }
    }
}
