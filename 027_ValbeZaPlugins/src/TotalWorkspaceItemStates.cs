/*
 * The root object of a saved workspace: a GUI state tree under GuiRoot and a flat list of plug-in
 * states, both with setters so XmlSerializer can fill them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace ValbeZa.Plugins
{
	public class TotalWorkspaceItemStates
	{
		private WorkspaceItemState _guiRoot;

		private List<BaseWorkspaceItemState> _pluginStates;

		[XmlElement]
		public WorkspaceItemState GuiRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _guiRoot;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_guiRoot = value;
			}
		}

		/// <summary>
		/// The getter returns the field as is, so the list is null until set; derived states in it
		/// serialize only if their types are registered.
		/// </summary>
		public List<BaseWorkspaceItemState> PluginStates
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pluginStates;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pluginStates = value;
			}
		}
	}
}
