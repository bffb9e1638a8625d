/*
 * Describes one package for XmlSerializer: name, file name, start flag, package version and
 * version bounds come from attributes, while version and the two URLs come from child elements.
 * The version bounds are stored as the raw attribute strings and are turned into System.Version
 * only when read through the ignored properties.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaPackageConfiguration
	{
		private string _name;
		private string _minimumValbeZaVersion;
		private string _maximumValbeZaVersion;
		private ValbeZaVersion _version;
		private string _updateUrl;
		private string _releaseNotesUrl;

		[XmlAttribute("name")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[XmlAttribute("minimumValbeZaVersion")]
		public string MinimumValbeZaVersionAsString
		{
			get { return _minimumValbeZaVersion; }
			set { _minimumValbeZaVersion = value; }
		}

		/// <summary>
		/// Parsed anew on every read: a missing attribute throws ArgumentNullException and text
		/// such as "abc" throws FormatException, while "3.2" gives a Version with Build -1.
		/// </summary>
		[XmlIgnore]
		public System.Version MinimumValbeZaVersion { get { return System.Version.Parse(_minimumValbeZaVersion); } }

		[XmlAttribute("maximumValbeZaVersion")]
		public string MaximumValbeZaVersionAsString
		{
			get { return _maximumValbeZaVersion; }
			set { _maximumValbeZaVersion = value; }
		}

		[XmlIgnore]
		public System.Version MaximumValbeZaVersion { get { return System.Version.Parse(_maximumValbeZaVersion); } }

		[XmlElement("version")]
		public ValbeZaVersion Version
		{
			get { return _version; }
			set { _version = value; }
		}

		[XmlElement("updateUrl")]
		public string UpdateUrl
		{
			get { return _updateUrl; }
			set { _updateUrl = value; }
		}

		[XmlElement("releaseNotesUrl")]
		public string ReleaseNotesUrl
		{
			get { return _releaseNotesUrl; }
			set { _releaseNotesUrl = value; }
		}

		/// <summary>
		/// The package file's name in the packages folder, whether it is imported at the start, and the version
		/// installed.
		/// </summary>
		[XmlAttribute("fileName")]
		public string FileName { get; set; }

		/// <summary>
		/// A missing attribute leaves this false; XmlSerializer reads the attribute as xs:boolean,
		/// so "true" or "1" sets it.
		/// </summary>
		[XmlAttribute("autoStart")]
		public bool AutoStart { get; set; }

		[XmlAttribute("packageVersion")]
		public string PackageVersion { get; set; }

		public void Validate()
		{
		}
	}
}
