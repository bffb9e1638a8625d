/*
 * Holds one datafeed entry read from XML: provider id and name as attributes, and instruments and
 * settings as child elements. The id is stored as raw text for serialization and is exposed parsed
 * through ProviderId, which the datafeeds collection matches on. Validate fills missing child
 * sections.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class ValbeZaDatafeedConfiguration
	{
        private string _providerId;
        private string _providerName;
	    private ValbeZaDatafeedInstrumentsConfiguration _instrumentsConfiguration;
	    private ValbeZaSettings _settings;

        [XmlAttribute("providerId")]
	    public string ProviderIdAsString 
	    { 
	        get { return _providerId; }
            set { _providerId = value; }
	    }

	    /// <summary>
	    /// Left out of XML so only the string form is serialized; it is parsed again on every read.
	    /// </summary>
	    [XmlIgnore]
	    public Guid ProviderId 
	    { 
            get {
	            Guid guidValue;

	        // Missing or malformed text gives Guid.Empty rather than an exception, so "abc" yields
	        // Guid.Empty.
	        if (!string.IsNullOrEmpty(this.ProviderIdAsString) && Guid.TryParse(this.ProviderIdAsString, out guidValue))
	            {
	                return guidValue;
	            }

	            return Guid.Empty;
	        }
	    }

        [XmlAttribute("providerName")]
		public string ProviderName
		{
			get{ return _providerName; }
			set { _providerName = value; }
		}

        [XmlElement("instruments")]
        public ValbeZaDatafeedInstrumentsConfiguration Instruments
        {
		    get { return _instrumentsConfiguration; }
		    set { _instrumentsConfiguration = value; }
		}

        [XmlElement("settings")]
        public ValbeZaSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public void Validate()
        {
            // A datafeed element without instruments or settings children gets new instances here,
            // so code run after Validate sees non-null sections.
            if (this.Instruments == null)
                this.Instruments = new ValbeZaDatafeedInstrumentsConfiguration();
            if (this.Settings == null)
                this.Settings = new ValbeZaSettings();
        }
	}
}
