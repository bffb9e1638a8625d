using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// A link for one language.
	/// </summary>
	public class Link4LangConfiguration : LinkConfiguration
	{
		[XmlAttribute("lang")]
		public string Lang { get; set; }
	}
}
