using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// A named text of the client configuration in one language.
	/// </summary>
	public sealed class LocalizationConfiguration
	{
		[XmlAttribute("name")]
		public string Name { get; set; }

		[XmlAttribute("language")]
		public string Language { get; set; }

		[XmlText]
		public string Text { get; set; }
	}
}
