using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
	/// <summary>
	/// Workspace state of a DOM window: its instrument. PluginId routes its restore to DOMManager.
	/// </summary>
	public class DomWorkspaceItemState : WorkspaceItemState
	{
		[XmlElement]
		public InstrumentState InstrumentState { get; set; }

		public override Guid PluginId
		{
			get { return DOMManager.PluginId; }
		}
	}
}
