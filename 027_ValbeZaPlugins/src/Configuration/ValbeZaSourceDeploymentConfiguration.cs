/*
 * Extends ConfigurationBase with three string lists, each built from repeated issuer, subject or
 * thumbprint elements, and with five boolean attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaSourceDeploymentConfiguration : ConfigurationBase
	{
		[XmlElement("issuer")]
		public List<string> Issuers { get; set; }

		[XmlElement("subject")]
		public List<string> Subjects { get; set; }

		[XmlElement("thumbprint")]
		public List<string> Thumbprints { get; set; }

		/// <summary>
		/// Each of these flags is false when its attribute is missing from the XML, so it has to be
		/// set to true explicitly.
		/// </summary>
		[XmlAttribute("validateAllAssemblies")]
		public bool ValidateAllAssemblies { get; set; }

		[XmlAttribute("validatePublisher")]
		public bool ValidatePublisher { get; set; }

		[XmlAttribute("validateThumbprint")]
		public bool ValidateThumbprint { get; set; }

		[XmlAttribute("validateCrlOnline")]
		public bool ValidateCrlOnline { get; set; }

		[XmlAttribute("validateCrlOffline")]
		public bool ValidateCrlOffline { get; set; }
	}
}
