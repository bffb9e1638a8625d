/*
 * Carries event data for a workspace restore: the restored GUI items keyed by an int, and the
 * plug-in states. Both collections are stored as given and not copied, so handlers act on the
 * caller's own collections.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ValbeZa.Plugins
{
	public class WorkspaceRestoringEventArgs : EventArgs
	{
		private readonly IDictionary<int, IWorkspaceItem> _guiStates;

		private readonly IList<BaseWorkspaceItemState> _pluginStates;

		public IDictionary<int, IWorkspaceItem> GuiStates
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _guiStates;
			}
		}

		public IList<BaseWorkspaceItemState> PluginStates
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pluginStates;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WorkspaceRestoringEventArgs(IDictionary<int, IWorkspaceItem> guiStates, IList<BaseWorkspaceItemState> pluginStates)
		{
			// Nulls are accepted without a check.
			_guiStates = guiStates;
			_pluginStates = pluginStates;
		}
	}
}
