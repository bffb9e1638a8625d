/*
 * Describes the root configuration XML element for XmlSerializer: an integer version attribute,
 * single agenaSpace, helpResources, shop and valbeZa sections, and wrapped lists of external
 * services and localized texts.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	[XmlRoot("configuration")]
	public sealed class ClientConfigurarion 
	{
		/// <summary>
		/// Integer schema version of the document, distinct from the release versions in the
		/// valbeZa section.
		/// </summary>
		[XmlAttribute("version")]
		public int Version  { get; set; } 

		/// <summary>
		/// The agenaSpace element binds to AlroniaSpaceConfiguration; an element left out of the
		/// document leaves its property null.
		/// </summary>
		[XmlElement("agenaSpace")]
		public AlroniaSpaceConfiguration AgenaSpace { get; set; }

		[XmlElement("helpResources")]
		public HelpResourcesConfiguration HelpResources { get; set; }

		[XmlElement("shop")]
		public ShopConfiguration Shop { get; set; }

		[XmlElement("valbeZa")]
		public ValbeZaConfiguration ValbeZa { get; set; }

		[XmlArray("externalServices"), XmlArrayItem("service")]
		public ExternalServiceConfiguration[] ExternalServices { get; set; }

		[XmlArray("localization"), XmlArrayItem("text")]
		public LocalizationConfiguration[] Localization { get; set; }

		public void Validate()
		{
		}
	}
}
