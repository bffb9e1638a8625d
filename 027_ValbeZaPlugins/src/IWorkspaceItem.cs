/*
 * Workspace items form a tree through SubItems, and each one produces its saved state through
 * Save, given a map of item states.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public interface IWorkspaceItem : IControl, IDisposable
	{
		IEnumerable<IWorkspaceItem> SubItems { get; }

		WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states);
	}
}
