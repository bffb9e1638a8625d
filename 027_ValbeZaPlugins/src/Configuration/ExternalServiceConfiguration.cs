using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// An outside service the client configuration names: its name, version and address.
	/// </summary>
	public sealed class ExternalServiceConfiguration
	{
		[XmlAttribute("name")]
		public string ServiceName { get; set; }

		[XmlAttribute("version")]
		public string Version { get; set; }

		[XmlAttribute("url")]
		public string Url { get; set; }

		[XmlIgnore]
		public Uri ServiceUrl => new Uri(Url);
	}
}
