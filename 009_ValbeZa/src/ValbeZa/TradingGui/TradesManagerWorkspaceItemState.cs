/*
 * Saved settings of a trades panel, which the trading plug-in's Restore rebuilds as a CtlTrades.
 * Besides grid, caption and date filter, it keeps display options.
 */
namespace ValbeZa.TradingGui
{
    using System;

    using ValbeZa.Plugins;
    using ValbeZa.Controls;
    using ValbeZa.Helper;

    public class TradesManagerWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Gives the trading plug-in's id as the owner of this state.
        /// </summary>
        public override Guid PluginId { get { return TradingGui.PluginGuid; } }
        /// <summary>
        /// Gets or sets the DGV.
        /// </summary>
        /// <value>The DGV.</value>
        public DGVState DGV { get; set; }

        public bool IsDefaultCaption { get; set; }

        public bool UsePLPercent { get; set; }
        public DateRangeFilterState FilterState { get; set; }
        public bool ShowActiveOrders { get; set; }

        public ProfitLossOption TradeProfitLossOption { get; set; }
    }
}
