/*
 * Extends the base override map with spread settings read from XML attributes: a tick difference,
 * an ATR time frame as text with its period, and maximum and minimum spread bounds.
 */
using ValbeZa.Helper.Collection;
using ValbeZa.Plugins;
using System.Xml.Serialization;

namespace ValbeZa.RalvoZa.Configuration
{
    public class OverrideMapSpreed : OverrideMapBase
    {
        [XmlAttribute("ticks_difference")]
        public int TicksDifference { get; set; }
        [XmlAttribute("atr_tf")]
        public string AtrTimeFrameStr { get; set; }
        [XmlAttribute("atr_period")]
        public int AtrPeriod { get; set; }
        [XmlAttribute("max_spread")]
        public double MaxSpread { get; set; }
        [XmlAttribute("min_spread")]
        public double MinSpread { get; set; }

        /// <summary>
        /// Excluded from serialization and assignable only inside this class, so its value never
        /// comes from the XML directly.
        /// </summary>
        [XmlIgnore]
        public ITimeFrame AtrTimeFrame { get; private set; }

        public override bool ParseXmlValuesAndValidate()
        {
            return true;
        }

        public override string ToString()
        {
            return default(string);
        }
    }
}
