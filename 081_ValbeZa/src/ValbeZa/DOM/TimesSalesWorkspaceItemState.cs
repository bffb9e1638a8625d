/*
 * Holds the XML-serialized state of a times-and-sales workspace item: caption flag, instrument
 * state, template and GUI group id, reported under the DOM manager's plugin id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
	public class TimesSalesWorkspaceItemState : WorkspaceItemState
	{
		[XmlAttribute]
		public bool IsDefaultCaption { get; set; }

		[XmlElement]
		public InstrumentState InstrumentState { get; set; }

		[XmlElement]
		public TemplateItem Template { get; set; }

		[XmlAttribute]
		public int GuiGroupId { get; set; }

		/// <summary>
		/// Get-only, so XmlSerializer skips it; the value always comes from DOMManager.PluginId.
		/// </summary>
		public override Guid PluginId
		{
			get
			{
				return DOMManager.PluginId;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimesSalesWorkspaceItemState()
		{
		}
	}
}
