/*
 * Holds XML-bound settings for futures contract lookups: a mapping expiry in hours and two link
 * elements. Call Validate after deserializing so that absent link elements become default objects.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class FuturesContractsConfiguration
    {
        [XmlAttribute("mappingsExpiry")]
        public int MappingsExpiryInHours { get; set; }

        [XmlElement("cmeUri")]
        public LinkConfigurationWithStatus CmeUri { get; set; }

        [XmlElement("eurexUri")]
        public LinkConfigurationWithStatus EurexUri { get; set; }

        /// <summary>
        /// After this runs, both links are non-null, so callers can ask IsEnabled without null
        /// checks.
        /// </summary>
        public void Validate()
        {
            if (CmeUri == null) { CmeUri = new LinkConfigurationWithStatus(); }
            if (EurexUri == null) { EurexUri = new LinkConfigurationWithStatus(); }
        }
    }
}
