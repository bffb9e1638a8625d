using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// Holds configuration details for a URL.
	/// </summary>
	public class LinkConfiguration
	{
		/// <summary>
		/// A web URL for a specific internet page
		/// </summary>
		[XmlAttribute("url")]
		public string Url { get; set; }

		/// <summary>
		/// Validates this instance.
		/// </summary>
		public virtual void Validate() { }
		/// <summary>
		/// Returns Url as is, so this yields null when no url attribute was deserialized.
		/// </summary>
		public override string ToString()
		{
			return Url;
		}
	}
}
