/*
 * Binds repeated "skin" XML elements to a list of skin configurations. The elements sit directly
 * under the parent, with no wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaBrokerSkinsConfiguration
	{
		private List<ValbeZaBrokerSkinConfiguration> _skins;

		[XmlElement("skin")]
		public List<ValbeZaBrokerSkinConfiguration> Skins
		{
			get{ return _skins; }
			set { _skins = value; }
		}
	}
}
