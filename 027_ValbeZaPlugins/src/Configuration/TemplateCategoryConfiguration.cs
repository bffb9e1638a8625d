/*
 * Describes a category of templates that XmlSerializer reads from a templateCategory element. Each
 * category carries its own templates and can nest child categories to any depth, because
 * SubCategories reuses this same type.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    [XmlRoot("templateCategory")]
    public class TemplateCategoryConfiguration
    {
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("ftpDir")]
        public string FtpDir { get; set; }
        /// <summary>
        /// XmlElement on a list maps repeated template elements directly under the category, with
        /// no wrapping list element.
        /// </summary>
        [XmlElement("template")]
        public List<TemplateConfiguration> Templates { get; set; }
        [XmlElement("templateCategory")]
        public List<TemplateCategoryConfiguration> SubCategories { get; set; }
    }
}
