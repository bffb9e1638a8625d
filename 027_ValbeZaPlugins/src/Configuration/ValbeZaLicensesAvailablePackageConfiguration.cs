/*
 * One licence package from a package XML element. XmlSerializer leaves enabled and
 * includedInPremium false when their attributes are missing.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaLicensesAvailablePackageConfiguration : ConfigurationBase
	{
		private string _name;

		private string _category;

		private bool _enabled;

		private bool _includedInPremium;

		[XmlAttribute(AttributeName = "name")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// Whitespace is stripped on assignment, so " Pro " is stored as "Pro".
				_name = value.Trim();
			}
		}

		[XmlAttribute(AttributeName = "category")]
		public string Category
		{
			get
			{
				return _category;
			}
			set
			{
				// Trimmed like Name. ValbeZaLicensesPackagesConfiguration.Validate later checks it
				// for null.
				_category = value.Trim();
			}
		}

		[XmlAttribute(AttributeName = "enabled")]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}

		[XmlAttribute(AttributeName = "includedInPremium")]
		public bool IncludedInPremium
		{
			get
			{
				return _includedInPremium;
			}
			set
			{
				_includedInPremium = value;
			}
		}
	}
}
