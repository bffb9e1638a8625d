/*
 * Workspace item for a position manager built on the trades manager control. It gives no default
 * caption, and its state constructor does not read the PositionManagerWorkspaceItemState it
 * receives. Saving it yields no state.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.TradingGui;
using TradesManager.Workspace;

namespace GuiSupport
{
    internal class PositionManagerWorkspaceItem : TradesManagerControl
    {
        #region Properties

        public override string DefaultCaption
        {
            get { return null; }
        }

        #endregion 

        #region Constructor / Destructor

        public PositionManagerWorkspaceItem()
        {}

        public PositionManagerWorkspaceItem(PositionManagerWorkspaceItemState state)
        {
        }

        #endregion 

        #region Methods

        public override WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return null;
        }

        #endregion 
    }
}
