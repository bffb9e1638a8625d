using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaVersionConfiguration
	{
		/// <summary>
		/// ValbeZa release version
		/// </summary>
		[XmlElement(ElementName = "version")]
		public ValbeZaVersion Version { get; set; }

		/// <summary>
		/// report backup hash
		/// </summary>
		[XmlElement(ElementName = "hash")]
		public string Hash { get; set; }

		public virtual void Validate()
		{
			// A missing version element fails here before the nested check can run.
			if (Version == null) throw new ArgumentNullException(nameof(Version));

			Version.Validate();
		}
	}

	public class ValbeZaVersion
	{
		[XmlAttribute("skipDisabled")]
		public bool SkipDisabled { get; set; } = true;

		[XmlText]
		public string VersionAsString { get; set; }

		[XmlIgnore]
		public Version Version => System.Version.Parse(VersionAsString);

		public virtual void Validate()
		{
			if (string.IsNullOrWhiteSpace(VersionAsString)) throw new ArgumentNullException(nameof(VersionAsString));

			// Parsed only to throw on malformed text such as "1.x"; the result is discarded.
			System.Version.Parse(VersionAsString);
		}
	}
}
