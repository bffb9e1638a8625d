/*
 * Serializable workspace state for a temporary board, bound to the ZendaRia plugin, with the full
 * URL saved as an attribute.
 */
using ValbeZa.Plugins;
using System;
using System.Xml.Serialization;

namespace ValbeZa.ZendaRia.Controls.Board
{
	[Serializable]
	public sealed class ChoopChatTempBoardWorkspaceState : WorkspaceItemState
	{
		public override Guid PluginId { get { return ZendaRiaManager.PluginId; } }

		[XmlAttribute]
		public string FullUrl { get; set; }
	}
}
