/*
 * Describes the XML layout of the override sections: four optional sections, each wrapping
 * repeated map elements; only the spread section holds OverrideMapSpreed entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.RalvoZa.Controls;

namespace ValbeZa.RalvoZa.Configuration
{
    public class Overrides
    {
        /// <summary>
        /// A section absent from the XML leaves its property null, so readers must check it before
        /// use.
        /// </summary>
        [XmlElement("overridePriceType")]
        public OverridePriceType PriceTypes { get; set; }
        [XmlElement("overrideLastPrice")]
        public OverrideLastPrice LastPrice { get; set; }
        [XmlElement("overrideSpreads")]
        public OverrideSpread Spreads { get; set; }
        [XmlElement("overrideVolumeBySum")]
        public OverrideVolumeBySum VolumeBySum { get; set; }
    }
    public class OverrideVolumeBySum
    {
        /// <summary>
        /// XmlElement on a list makes each item a direct map child, with no wrapping list element
        /// around them.
        /// </summary>
        [XmlElement("map")]
        public List<OverrideMap> List { get; set; }
    }
    public class OverrideLastPrice
    {
        [XmlElement("map")]
        public List<OverrideMap> List { get; set; }
    }
    public class OverridePriceType
    {
        [XmlElement("map")]
        public List<OverrideMap> List { get; set; }
    }
    public class OverrideSpread
    {
        [XmlElement("map")]
        public List<OverrideMapSpreed> List { get; set; }
    }
}
