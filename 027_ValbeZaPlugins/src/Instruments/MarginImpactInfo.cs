/*
 * Holds one estimate of how a combo strategy changes margin: commission with its currency and
 * bounds, initial and maintenance margin before, after and as a change, and an error text. The
 * class only stores these values and computes none of them.
 */
using System;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Estimation data: margin before, change, after
    /// </summary>
    public class MarginImpactInfo
    {
        /// <summary>
        /// XmlIgnore keeps the strategy reference out of XML serialization, so only the plain
        /// values are written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IComboStrategy Strategy;
        public DateTime Timestamp;

        public Currencies CommissionCurrency;
        public double Commission;
        public double MaxCommission;
        public double MinCommission;

        public double InitialMarginBefore;
        public double InitialMarginChange;
        public double InitialMarginAfter;
        public double MaintananceMarginBefore;
        public double MaintananceMarginAfter;
        public double MaintananceMarginChange;

        public string Error;

        public MarginImpactInfo(IComboStrategy strategy)
        {
            Strategy = strategy;
        }
    }
}
