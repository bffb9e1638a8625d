/*
 * Carries event data for a workspace save: a map from each GUI item to its state, and the list of
 * plug-in states. Both are stored as given, so entries a handler adds or changes go straight into
 * the caller's collections.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ValbeZa.Plugins
{
	public class WorkspaceSavingEventArgs : EventArgs
	{
		/// <summary>
		/// Keyed by the live item, so lookups rely on the item type's own equality and hash code.
		/// </summary>
		private readonly IDictionary<IWorkspaceItem, WorkspaceItemState> _guiStates;

		private readonly IList<BaseWorkspaceItemState> _pluginStates;

		public IDictionary<IWorkspaceItem, WorkspaceItemState> GuiStates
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
		public WorkspaceSavingEventArgs(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates, IList<BaseWorkspaceItemState> pluginStates)
		{
			_guiStates = guiStates;
			_pluginStates = pluginStates;
		}
	}
}
