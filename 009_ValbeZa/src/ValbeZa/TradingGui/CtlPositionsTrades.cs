/*
 * Uses CtlTrades as the positions view, changing only the default caption and the workspace state
 * type. The constructor copies a positions state field by field into a trades state for the base.
 * Save turns the base's trades state back into a positions state.
 */
#region Imports

using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.TradingGui.Properties;

#endregion

namespace ValbeZa.TradingGui
{
	internal class CtlPositionsTrades : CtlTrades
	{
        public CtlPositionsTrades()
		{
		}

        public CtlPositionsTrades(PositionManagerWorkspaceItemState state)
            : base(new TradesManagerWorkspaceItemState
                       {
                           DGV = state.DGV,
                           FilterState = state.FilterState,
                           IsDefaultCaption = state.IsDefaultCaption,
                           UsePLPercent = state.UsePLPercent
                       })
        {
        }

        public override string DefaultCaption { get { return Resources.TradingGui_msg2; } }

        public override WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // The cast relies on base.Save returning a TradesManagerWorkspaceItemState.
            var state = (TradesManagerWorkspaceItemState)base.Save(states);
            return new PositionManagerWorkspaceItemState
                        {
                            DGV = state.DGV,
                            IsDefaultCaption = state.IsDefaultCaption,
                            UsePLPercent = state.UsePLPercent,
                            FilterState = state.FilterState
                        };
        }
	}
}
