/*
 * Saved state of an executions panel: grid, caption flag and date filter. The trading plug-in's
 * Restore rebuilds it as a CtlExecutions.
 */
namespace ValbeZa.TradingGui
{
    using System;

    using ValbeZa.Plugins;
    using Controls;
    using Helper;

    public class ExecutionManagerWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId { get { return TradingGui.PluginGuid; } }

        public DGVState DGV { get; set; }

        public bool IsDefaultCaption { get; set; }

        public DateRangeFilterState FilterState { get; set; }

    }
}
