/*
 * Plugin configuration sections shaped for XmlSerializer. Two sections carry raw CSV text, one for
 * exchange trading and one for a futures calendar. A third is an options calendar made of
 * expiration entries. Each entry's type and value are read from attributes and kept as plain
 * strings. All three sections derive from ConfigurationBase, so they can be handled wherever that
 * base type is expected.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Plugins.Configuration
{
    public class InstrumentsExchangesTradingConfiguration : ConfigurationBase
    {
        private string _csv;
        [XmlElement("csv2"), XmlText]
        public string Csv
        {
            get { return _csv; }
            set { _csv = value; }
        }

        public override void Validate()
        { }
    }

    public sealed class InstrumentsFuturesCalendarConfiguration : ConfigurationBase
    {
        private string _csv;

        [XmlElement("csv"), XmlText]
        public string Csv
        {
            get { return _csv; }
            set { _csv = value; }
        }

        public override void Validate()
        { }
    }

    public class OptionExpiration
    {
        /// <summary>
        /// Held as the raw text of the type attribute, with no parsing or checking when it is set.
        /// </summary>
        private string _type;

        /// <summary>
        /// Held as the raw text of the value attribute; nothing here turns it into a date.
        /// </summary>
        private string _value;

        [XmlAttribute("type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlAttribute("value")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DateTime Expiration { get { return default(DateTime); }}
        public OptionExpiryMode? ExpiryMode { get {
           
                return null;}
        }
        
        public override string ToString()
        {
            return null;
        }
    }

    public class OptionsCalendarConfiguration:ConfigurationBase
    {
        private List<OptionExpiration> _calendar;

        /// <summary>
        /// Each expiration child element becomes one list entry, written without a wrapping
        /// container element.
        /// </summary>
        [XmlElement("expiration")]
        public List<OptionExpiration> Calendar
        {
            get { return _calendar; }
            set { _calendar = value; }
        }
    }
}
