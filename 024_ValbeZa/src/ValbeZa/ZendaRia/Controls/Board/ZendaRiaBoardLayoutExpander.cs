/*
 * XML-serializable record of one layout expander's name, height and Nevron ExpanderState.
 */
using Nevron.UI.WinForm.Controls;
using System.Xml.Serialization;

namespace ValbeZa.ZendaRia.Controls.Board
{
	public class ZendaRiaBoardLayoutExpander
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public int Height { get; set; }

		[XmlAttribute]
		public ExpanderState State { get; set; }
	}
}
