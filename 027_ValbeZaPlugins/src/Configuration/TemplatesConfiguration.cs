/*
 * Maps a templates root element to an enabled flag and an optional defaultTemplates child, which
 * holds a baseUri attribute and any number of template categories.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    [XmlRoot("templates")]
    public class TemplatesConfiguration
    {
        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlElement("defaultTemplates")]
        public DefaultTemplatesConfiguration DefaultTemplates { get; set; }

        public void Validate()
        { }
    }

    [XmlRoot("defaultTemplates")]
    public class DefaultTemplatesConfiguration
    {
        [XmlAttribute("baseUri")]
        public string BaseUri { get; set; }

        /// <summary>
        /// Repeated templateCategory elements sit directly under defaultTemplates with no wrapper
        /// element, and the list keeps them in document order.
        /// </summary>
        [XmlElement("templateCategory")]
        public List<TemplateCategoryConfiguration> Categories { get; set; }
    }
}
