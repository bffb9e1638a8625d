/*
 * Pairs a name with a url, and each is read as text from its own child element.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaTvStreamsConfigSettings
	{
		[XmlElement("name")]
		public string Name { get; set; }

		[XmlElement("url")]
		public string Url { get; set; }

		public void Validate()
		{
		}
	}
}
