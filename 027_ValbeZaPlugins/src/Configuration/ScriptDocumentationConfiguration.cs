/*
 * Holds two MultipleLink4LangConfiguration values that XmlSerializer reads from the onCalculateDoc
 * and onInitDoc elements; an element missing from the XML leaves its property null.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public class ScriptDocumentationConfiguration
    {
        [XmlElement("onCalculateDoc")]
        public MultipleLink4LangConfiguration EventOnCalculateDocLink { get; set; }

        [XmlElement("onInitDoc")]
        public MultipleLink4LangConfiguration EventOnInitDocLink { get; set; }

        public void Validate()
        {
        }
    }
}
