/*
 * Holds datafeed instrument options bound from XML attributes, on top of ConfigurationBase.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaDatafeedInstrumentsConfiguration : ConfigurationBase
	{
        #region [  Attributes ]

	    private bool _automaticInstrumentsSynchronization;

        #endregion

        #region [  Properties ]
        [XmlAttribute("automaticInstrumentsSynchronization")]
		public bool AutomaticInstrumentsSynchronization
		{
			// The getter returns true whatever the XML holds; the parsed value only reaches the
			// field.
			get{ return true; } 
            set { _automaticInstrumentsSynchronization = value; }
		}
        #endregion
	}
}
