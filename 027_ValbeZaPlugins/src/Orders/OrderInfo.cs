using System.Xml.Serialization;
using ValbeZa.Plugins.Attributes;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.Orders
{
    /// <summary>
    /// Adds four serialized order flags to OrderSetup; each maps to an XML attribute and a JSON
    /// property, and the four are independent of each other.
    /// </summary>
    public class OrderInfo : OrderSetup
    {
        private bool _isProposal;
        private bool _isPending;
        private bool _isAutomated;
        private bool _isManuallyConfirmable;

        [XmlAttribute]
        [JsonProperty("isProposal")]
        public bool IsProposal
        {
            get { return _isProposal; }
            set { _isProposal = value; }
        }

        [XmlAttribute]
        [JsonProperty("isPending")]
        public bool IsPending
        {
            get { return _isPending; }
            set { _isPending = value; }
        }

        [XmlAttribute]
        [JsonProperty("isAutomated")]
        public bool IsAutomated
        {
            get { return _isAutomated; }
            set { _isAutomated = value; }
        }

        [XmlAttribute]
        [JsonProperty("isManuallyConfirmable")]
        public bool IsManuallyConfirmable
        {
            get { return _isManuallyConfirmable; }
            set { _isManuallyConfirmable = value; }
        }

        #region FillData

        /// <summary>
        /// Empty override: filling from a trading order leaves every inherited and flag value as it
        /// was, and the parameters are not read.
        /// </summary>
        public override void FillData(ITradingOrder order, double basePrice, double tickSize, bool isFixedPrice, bool isFixedVolume)
        {
        }
        #endregion
    }
}
