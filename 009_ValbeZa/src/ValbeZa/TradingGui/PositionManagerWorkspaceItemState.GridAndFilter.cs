/*
 * Grid, caption and date-filter settings of a positions panel. The trading plug-in's Restore
 * rebuilds the state as a CtlPositionsTrades.
 */
namespace ValbeZa.TradingGui
{
    using System;

    using ValbeZa.Plugins;
    using Controls;
    using Helper;

    public partial class PositionManagerWorkspaceItemState : WorkspaceItemState
    {
        public DGVState DGV { get; set; }

        public bool IsDefaultCaption { get; set; }

        public bool UsePLPercent { get; set; }
        public DateRangeFilterState FilterState { get; set; }

    }
}
