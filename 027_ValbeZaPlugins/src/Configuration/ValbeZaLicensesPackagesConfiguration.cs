/*
 * Holds the licence packages, one per package element. It validates the list, then each package's
 * Name and Category.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaLicensesPackagesConfiguration
	{
		private List<ValbeZaLicensesAvailablePackageConfiguration> _availablePackages;

		[XmlElement(ElementName = "package")]
		public List<ValbeZaLicensesAvailablePackageConfiguration> AvailablePackages
		{
			get
			{
				return _availablePackages;
			}
			set
			{
				_availablePackages = value;
			}
		}

		public void Validate()
		{
			ValidationHelper.ThrowIfNull(AvailablePackages, "AvailablePackages", this);
			ValidationHelper.ThrowIfEmpty(AvailablePackages, "AvailablePackages", this);
			// Reached only after the list checks pass. ForEach stops at the first package that
			// fails. The container, not the package, is passed as context, and Enabled and
			// IncludedInPremium are not checked.
			AvailablePackages.ForEach(delegate(ValbeZaLicensesAvailablePackageConfiguration s)
			{
				ValidationHelper.ThrowIfNull(s.Name, "AvailablePackages.Name", this);
				ValidationHelper.ThrowIfNull(s.Category, "AvailablePackages.Category", this);
			});
		}
	}
}
