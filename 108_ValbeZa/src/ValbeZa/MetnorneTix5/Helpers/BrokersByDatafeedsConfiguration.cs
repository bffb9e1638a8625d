using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.MetnorneTix5.Helpers
{
    /// <summary>
    /// The "brokers" configuration (XML): for each datafeed's broker, the master brokers with their e-mail addresses.
    /// </summary>
    [XmlRoot("Brokers")]
    public class BrokersByDatafeedsConfiguration
    {
        [XmlElement("Datafeed")]
        public List<BrokersByDatafeed> BrokersByDatafeed { get; set; }
    }

    public class BrokersByDatafeed
    {
        [XmlAttribute]
        public string BrokerName { get; set; }

        [XmlElement("Broker")]
        public List<BrokerEmailEntry> BrokersV2 { get; set; }
    }

    public class BrokerEmailEntry
    {
        [XmlAttribute]
        public string BrokerName { get; set; }

        [XmlAttribute]
        public string BrokerEmail { get; set; }
    }
}
