/*
 * Lists the stage entries; each stage element maps straight to one
 * ValbeZaStageVersionsConfiguration, without a wrapping list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaStagesVersionsConfiguration
	{
		private List<ValbeZaStageVersionsConfiguration> _sil;

		[XmlElement("stage")]
		public List<ValbeZaStageVersionsConfiguration> StagesList
		{
			get { return _sil; }
			set { _sil = value; }
		}
	}
}
