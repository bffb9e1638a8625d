/*
 * Holds NavigateUrl entries that XmlSerializer writes as repeated Urls elements, with no wrapping
 * list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    [System.Serializable]
	public class DefaultTvStreamUrls
	{
        [XmlElement]public List<NavigateUrl> Urls;
    }
}
