/*
 * Holds a MultipleLink4LangConfiguration read from tyAccountsSettings and a noImageUri string
 * taken from that element's text.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ZendaRiaLinksConfiguration
	{
		[XmlIgnore]
		private readonly string NoImageDefaultUri = "";

		[XmlElement("tyAccountsSettings")]
		public MultipleLink4LangConfiguration TyAccountsSettings { get; set; }

		[XmlElement("noImageUri")]
		public String NoImageUri { get; set; }

		public void Validate()
		{
		}
	}
}
