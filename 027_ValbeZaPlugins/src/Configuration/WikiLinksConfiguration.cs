/*
 * Groups five MultipleLink4LangConfiguration values, each bound to its own child element. The XML
 * element names, not the property names, decide where each value is read from.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public class WikiLinksConfiguration
    {
        [XmlElement("ibAccountConfigGuide")]
        public MultipleLink4LangConfiguration IbAccountConfigGuide { get; set; }

        [XmlElement("multiAccountConfigGuide")]
        public MultipleLink4LangConfiguration MultiAccountConfigGuide { get; set; }

        /// <summary>
        /// XmlSerializer matches element names case-sensitively, so the XML must spell
        /// whitelistTYonServerGuide with exactly this casing.
        /// </summary>
        [XmlElement("whitelistTYonServerGuide")]
        public MultipleLink4LangConfiguration WhitelistTYonServerGuide { get; set; }

        [XmlElement("tradesManagerGuide")]
        public MultipleLink4LangConfiguration TradesManagerGuide { get; set; }

        [XmlElement("tradesManagerVideoGuide")]
        public MultipleLink4LangConfiguration TradesManagerVideoGuide { get; set; }

        public void Validate()
        {
        }
    }
}
