/*
 * Describes a text label's colors, text and font as string and float XML attributes.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
    [Serializable]
	public class TextTag
	{
		[XmlAttribute]
		public string FillColor { get; set; }

		[XmlAttribute]
		public string OutLine { get; set; }

		[XmlAttribute]
		public string Text { get; set; }

		[XmlAttribute]
		public string FontFamily { get; set; }

		[XmlAttribute]
		public float FontSize { get; set; }

		public TextTag(Color fillColor, Color outLine, Color text, Font font)
		{
		}

		/// <summary>
		/// XmlSerializer uses this constructor and then sets the properties from their attributes.
		/// </summary>
		public TextTag()
		{

		}




	}
}
