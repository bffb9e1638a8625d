/*
 * Adds a price trigger kind and the IsGlobal and IsRTH flags to price alert settings, as XML
 * attributes; both flags default to true when absent.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace ValbeZa.Plugins.Xml.Alerts
{
    public class PriceAlertSettings : AlertSettingBase
    {
        [XmlAttribute]
        public TriggerOnPriceType TriggerOn { get; set; }

        [XmlAttribute]
        public bool IsGlobal { get; set; } = true;

        [XmlAttribute]
        public bool IsRTH { get; set; } = true;
    }
}
