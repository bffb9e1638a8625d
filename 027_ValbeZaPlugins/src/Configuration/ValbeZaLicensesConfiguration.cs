/*
 * Groups the packages and mentors sections of the licence XML. Validate delegates to each section,
 * packages first.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaLicensesConfiguration
	{
		private ValbeZaLicensesPackagesConfiguration _packages;

		private ValbeZaLicensesMentorsConfiguration _mentors;

		[XmlElement(ElementName = "packages")]
		public ValbeZaLicensesPackagesConfiguration Packages
		{
			get
			{
				return _packages;
			}
			set
			{
				_packages = value;
			}
		}

		[XmlElement(ElementName = "mentors")]
		public ValbeZaLicensesMentorsConfiguration Mentors
		{
			get
			{
				return _mentors;
			}
			set
			{
				_mentors = value;
			}
		}

		public void Validate()
		{
			// No null check comes before these calls, so a missing packages or mentors element
			// ends in NullReferenceException.
			Packages.Validate();
			Mentors.Validate();
		}
	}
}
