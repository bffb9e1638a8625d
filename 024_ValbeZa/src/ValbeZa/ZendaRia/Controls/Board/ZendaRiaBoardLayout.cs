/*
 * Serializable board layout that saves the main splitter ratio as an attribute and the side
 * content's splitter settings as an element.
 */
using System;
using System.Xml.Serialization;

using ValbeZa.Controls.SplitterEx;
using ValbeZa.ZendaRia.Controls.Board.Layout;

namespace ValbeZa.ZendaRia.Controls.Board
{
	[Serializable]
	public class ZendaRiaBoardLayout
	{
		[XmlAttribute]
		public double MainSpliterRatio { get; set; }
	
		[XmlElement]
		public SplitterParamsEx SideContent { get; set; }
	}
}
