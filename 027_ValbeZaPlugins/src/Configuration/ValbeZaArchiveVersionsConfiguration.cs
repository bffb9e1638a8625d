/*
 * Holds the archived version entries; XmlSerializer maps each repeated versionsList element, with
 * no wrapping list element, to one ValbeZaVersionConfiguration.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaArchiveVersionsConfiguration
	{
		private List<ValbeZaVersionConfiguration> _versionsList;

		[XmlElement("versionsList")]
		public List<ValbeZaVersionConfiguration> VersionsList
		{
			get { return _versionsList; }
			set { _versionsList = value; }
		}

		public void Validate()
		{
			_versionsList.ForEach(d => { });
		}
	}
}
