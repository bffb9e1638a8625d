/*
 * Saved workspace state for the strategy manager view, holding the grid layout, a default-caption
 * flag and a P/L-percent flag, and tied to the manager's plugin id.
 */
using ValbeZa.Plugins;
using System;
using ValbeZa.Helper;

namespace ValbeZa.API
{
    public class StrategyManagerWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId { get { return StrategyManager.PluginId; } }
        private DGVState dgv;

        public DGVState DGV
        {
            get { return dgv; }
            set { dgv = value; }
        }

        bool isDefaultCaption;
        public bool IsDefaultCaption
        {
            get { return isDefaultCaption; }
            set { isDefaultCaption = value; }
        }

        /// <summary>
        /// Starts true, and CtlStrategyManager.Save never sets it, so states saved there keep true.
        /// </summary>
        bool usePLPercent = true;
        public bool UsePLPercent
        {
            get { return usePLPercent; }
            set { usePLPercent = value; }
        }

        public StrategyManagerWorkspaceItemState() { }
    }
}
