/*
 * Defines a workspace item that hands construction, with or without a saved
 * PositionManagerWorkspaceItemState, straight to WorkspaceItemBase.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace PositionManagerWorkspace
{
	internal class PositionManagerWorkspaceItem: WorkspaceItemBase
	{
		public PositionManagerWorkspaceItem()
			: base()
		{
		}

		public PositionManagerWorkspaceItem(ValbeZa.TradingGui.PositionManagerWorkspaceItemState state)
			: base(state)
		{
		}

		public override string DefaultCaption
		{
			get { return null; }
		}

		public override WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> stateDict)
		{
			// The stateDict argument is neither read nor filled, so saving this item gives callers
			// null rather than a state object.
			return null;
		}

	}
}
