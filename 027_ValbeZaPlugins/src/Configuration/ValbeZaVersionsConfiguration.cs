/*
 * Gathers a version configuration document for XmlSerializer: the setup and archive locations come
 * from attributes, and the major, minor and supported versions, archive list, packages, data feeds
 * and stages come from child elements. A child element missing from the XML leaves its property
 * null, so readers of these properties need to check for that.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class ValbeZaVersionsConfiguration
	{
		private string _defaultValbeZaSetupLocation;
		private string _defaultValbeZaSetupLocationFormat;
		private string _setupsArchiveLocation;

		/// <summary>
		/// Major, minor and supported share one configuration type and differ only in the element
		/// they are read from.
		/// </summary>
		private ValbeZaVersionConfiguration _major;
		private ValbeZaVersionConfiguration _minor;
		private ValbeZaVersionConfiguration _supported;

		private ValbeZaArchiveVersionsConfiguration _archive;
		private ValbeZaPackagesConfiguration _packagesV3;
		private ValbeZaDatafeedsDependentVersionConfiguration _datafeeds;
		private ValbeZaStagesVersionsConfiguration _stages;

		[XmlAttribute("defaultValbeZaSetupLocation")]
		public string DefaultValbeZaSetupLocation
		{
			get { return _defaultValbeZaSetupLocation; }
			set { _defaultValbeZaSetupLocation = value; }
		}

		[XmlAttribute("defaultValbeZaSetupLocationFormat")]
		public string DefaultValbeZaSetupLocationFormat
		{
			get { return _defaultValbeZaSetupLocationFormat; }
			set { _defaultValbeZaSetupLocationFormat = value; }
		}

		/// <summary>
		/// Bound to the archiveLocation attribute, not to an attribute named after the property.
		/// </summary>
		[XmlAttribute("archiveLocation")]
		public string SetupsArchiveLocation
		{
			get { return _setupsArchiveLocation; }
			set { _setupsArchiveLocation = value; }
		}

		[XmlElement("major")]
		public ValbeZaVersionConfiguration Major
		{
			get { return _major; }
			set { _major = value; }
		}

		[XmlElement("minor")]
		public ValbeZaVersionConfiguration Minor
		{
			get { return _minor; }
			set { _minor = value; }
		}

		[XmlElement("supported")]
		public ValbeZaVersionConfiguration Supported
		{
			get { return _supported; }
			set { _supported = value; }
		}

		[XmlElement("archive")]
		public ValbeZaArchiveVersionsConfiguration Archive
		{
			get { return _archive; }
			set { _archive = value; }
		}

		/// <summary>
		/// Read from the packagesV3 element; renaming the property keeps the XML format, but
		/// changing the element name in the attribute does not.
		/// </summary>
		[XmlElement("packagesV3")]
		public ValbeZaPackagesConfiguration Packages
		{
			get { return _packagesV3; }
			set { _packagesV3 = value; }
		}

		[XmlElement("datafeeds")]
		public ValbeZaDatafeedsDependentVersionConfiguration Datafeeds
		{
			get { return _datafeeds; }
			set { _datafeeds = value; }
		}

		[XmlElement("stages")]
		public ValbeZaStagesVersionsConfiguration Stages
		{
			get { return _stages; }
			set { _stages = value; }
		}

		public void Validate()
		{	
		}
	}
}
