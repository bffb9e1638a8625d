using ValbeZa.Plugins;
using ValbeZa.ZendaRia.ChoopChat;
using ValbeZa.ZendaRia.Groups;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValbeZa.ZendaRia.Controls.Board
{
	[Serializable]
	public sealed class ZendaRiaBoardWorkspaceState : WorkspaceItemState
	{
		public override Guid PluginId { get { return ZendaRiaManager.PluginId; } }

		/// <summary>
		/// With DefaultValue false, a false value need not be written to XML and loads back as
		/// false.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public bool IsDevelopmentServer { get; set; }

		/// <summary>
		/// The board's meeting room (CreateBoardParams.GetBoardName); its page is the service's meeting/&lt;name&gt;.
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }

		[XmlElement]
		public ZendaRiaGroupDescriptor GroupDescriptor { get; set; }

		[XmlElement]
		public ZendaRiaBoardLayout Layout { get; set; }

		[XmlAttribute]
		public bool ShowMyStreams { get; set; }

		/// <summary>
		/// The preferred video quality is saved as an XML attribute so it is restored with the
		/// board; a new board starts low, as the meeting page does (0 is no quality and can't be saved).
		/// </summary>
		[XmlAttribute]
		public VIDEO_QUALITY_LEVELS PrefferedVideoQuality { get; set; } = VIDEO_QUALITY_LEVELS.LOW;
	}
}
