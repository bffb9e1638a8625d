/*
 * Describes one template entry, read from the name, version and url attributes of a template
 * element.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    [XmlRoot("template")]
    public class TemplateConfiguration
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("version")]
        public string Version { get; set; }

        /// <summary>
        /// Version and Url are kept as raw strings and are not parsed here.
        /// </summary>
        [XmlAttribute("url")]
        public string Url { get; set; }
    }
}
