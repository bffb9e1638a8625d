namespace ValbeZa.TradingGui
{
    using System;

    using ValbeZa.Plugins;
    using ValbeZa.Controls;
    using ValbeZa.Helper;

    /// <summary>
    /// Workspace state for an order manager view: the grid layout, caption mode, date filter and
    /// active-order toggle.
    /// </summary>
    public class OrderManagerWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Ties this saved state to the trading plugin through its shared Guid.
        /// </summary>
        public override Guid PluginId { get { return TradingGui.PluginGuid; } }

        /// <summary>
        /// Gets or sets the DGV.
        /// </summary>
        /// <value>The DGV.</value>
        public DGVState DGV { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default caption.
        /// </summary>
        /// <value><c>true</c> if this instance is default caption; otherwise, <c>false</c>.</value>
        public bool IsDefaultCaption { get; set; }
        /// <summary>
        /// Date range that was applied to the view when the workspace was saved.
        /// </summary>
        public DateRangeFilterState FilterState { get; set; }

        /// <summary>
        /// Whether the view showed only active orders.
        /// </summary>
        public bool ShowActiveOrders { get; set; }
    }
}
