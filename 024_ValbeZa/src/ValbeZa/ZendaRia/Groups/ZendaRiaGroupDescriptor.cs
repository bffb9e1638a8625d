/*
 * Carries a group's type and state strings, serialized as XML attributes by XmlSerializer and as
 * lowercase "type" and "state" JSON keys.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace ValbeZa.ZendaRia.Groups
{
    public class ZendaRiaGroupDescriptor
    {
        [XmlAttribute]
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [XmlAttribute]
        [JsonProperty(PropertyName = "state")]
        public string State { get; set; }
    }
}
