/*
 * Collects the package entries: each package element directly under the parent is deserialized
 * into one ValbeZaPackageConfiguration, in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaPackagesConfiguration
	{
		private List<ValbeZaPackageConfiguration> _packageConfig;

		[XmlElement("package")]
		public List<ValbeZaPackageConfiguration> Packages
		{
			get { return _packageConfig; }
			set { _packageConfig = value; }
		}

		public void Validate()
		{
			_packageConfig.ForEach(d => { });
		}
	}
}
