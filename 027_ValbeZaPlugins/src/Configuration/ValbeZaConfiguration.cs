using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    /// <summary>
    /// Root of the XML-mapped settings. Each property maps to one child element by the name in its
    /// attribute. Any section missing from the XML stays null.
    /// </summary>
    public sealed class ValbeZaConfiguration
    {
        private DatafeedBrokerAvailableConnectionsConfiguration _datafeedBrokerAvailableConnections;
	    private ValbeZaInitialSettings _initialSettings;
        private ValbeZaBrokersConfiguration _brokers;
        private ValbeZaDatafeedsConfiguration _datafeeds;
        private ValbeZaVersionsConfiguration _versions;
        private InstrumentsConfiguration _instruments;
        private ValbeZaLogsCollectorConfiguration _logsCollector;
        private ValbeZaCommissionCollectorConfiguration _commissionCollectorConfiguration;
		private ValbeZaEodScreenerConfiguration _eodScreenerConfiguration;
		/// <summary>
		/// This uses the same type as EodScreener but reads the separate "fundamentalsPro" element,
		/// so the two sections are configured independently.
		/// </summary>
		private ValbeZaEodScreenerConfiguration _fundamentalsPro;
		private ValbeZaEodDatafeedConfiguration _eodDatafeed;
		private ValbeZaZendaRiaConfiguration _zendaRia;
		private ValbeZaEducationConfiguration _educationConfiguration;
		private ValbeZaLicensesConfiguration _licensesConfiguration;
        private ValbeZaCurrenciesRatesConfiguration _currenciesRatesConfiguration;
	    private ValbeZaSignalBroadcastingSettings _signalBroadcastingSettings;


        /// <summary>
		/// Gets or sets the datafeed broker available connections.
		/// </summary>
		/// <value>The datafeed broker available connections.</value>
		[XmlElement("datafeedBrokerConnections")]
		public DatafeedBrokerAvailableConnectionsConfiguration DatafeedBrokerAvailableConnections
		{
			get { return _datafeedBrokerAvailableConnections; }
			set { _datafeedBrokerAvailableConnections = value; }
		}
	    
		/// <summary>
		/// Gets or sets the initial settings.
		/// </summary>
		/// <value>The initial settings.</value>
		[XmlElement("initialSettings")]
		public ValbeZaInitialSettings InitialSettings
		{
			get { return _initialSettings; }
			set { _initialSettings = value; }
		}

        /// <summary>
        /// Gets the brokers.
        /// </summary>
        /// <value>The brokers.</value>
        [XmlElement("brokers")]
        public ValbeZaBrokersConfiguration Brokers
        {
            get{ return _brokers; }
            set { _brokers = value; }
        }

        /// <summary>
        /// Gets the datafeeds.
        /// </summary>
        /// <value>The datafeeds.</value>
        [XmlElement("datafeeds")]
        public ValbeZaDatafeedsConfiguration Datafeeds
        {
            get{ return _datafeeds; }
            set { _datafeeds = value; }
        }

         /// <summary>
        /// Gets the versions.
        /// </summary>
        [XmlElement("versions")]
        public ValbeZaVersionsConfiguration Versions
        {
            get{ return _versions; }
            set { _versions = value; }
        }

         /// <summary>
        /// Gets the instruments.
        /// </summary>
        /// <value>The instruments.</value>
        [XmlElement("instruments")]
        public InstrumentsConfiguration Instruments
        {
            get { return _instruments; }
            set { _instruments = value; }
        }

         /// <summary>
        /// Gets the logs collector configuration.
        /// </summary>
        /// <value>The logs collector configuration.</value>
        [XmlElement("logsCollector")]
        public ValbeZaLogsCollectorConfiguration LogsCollector
        {
            get { return _logsCollector; }
            set { _logsCollector = value; }
        }
        /// <summary>
        /// Gets the commission collector configuration.
        /// </summary>
        [XmlElement("commissionCollector")]
        public ValbeZaCommissionCollectorConfiguration CommissionCollector
        {
            get { return _commissionCollectorConfiguration; }
            set { _commissionCollectorConfiguration = value; }
        }

		/// <summary>
		/// Gets the eod screener configuration.
		/// </summary>
		[XmlElement("eodScreener")]
		public ValbeZaEodScreenerConfiguration EodScreener
		{
			get { return _eodScreenerConfiguration; }
			set { _eodScreenerConfiguration = value; }
		}

		/// <summary>
		/// This has the same shape as the "eodScreener" section but is read from its own element.
		/// </summary>
		[XmlElement("fundamentalsPro")]
		public ValbeZaEodScreenerConfiguration FundamentalsPro
		{
			get { return _fundamentalsPro; }
			set { _fundamentalsPro = value; }
		}

		/// <summary>
		/// Gets the EOD datafeed configuration.
		/// </summary>
		[XmlElement("eodDatafeed")]
		public ValbeZaEodDatafeedConfiguration EodDatafeed
		{
			get { return _eodDatafeed; }
			set { _eodDatafeed = value; }
		}

		/// <summary>
		/// Gets the zendaria configuration.
		/// </summary>
		[XmlElement("zendaria")]
		public ValbeZaZendaRiaConfiguration ZendaRia
		{
			get { return _zendaRia; }
			set { _zendaRia = value; }
		}

		/// <summary>
		/// Gets the educational configuration.
		/// </summary>
		/// <value>The educational configuration.</value>
		[XmlElement("education")]
		public ValbeZaEducationConfiguration Education
		{
			get { return _educationConfiguration; }
			set { _educationConfiguration = value; }
		}

		[XmlElement("licenses")]
		public ValbeZaLicensesConfiguration Licenses
		{
			get { return _licensesConfiguration; }
			set { _licensesConfiguration = value; }
		}

	    /// <summary>
	    /// Currency rates are read from the "currenciesRates" element. Validate does not touch
	    /// them, so this may be null.
	    /// </summary>
	    [XmlElement("currenciesRates")]
	    public ValbeZaCurrenciesRatesConfiguration CurrenciesRates
	    {
	        get { return _currenciesRatesConfiguration; }
	        set { _currenciesRatesConfiguration = value; }
	    }

        /// <summary>
		/// Gets the signal broadcasting configuration.
		/// </summary>
		/// <value>The signal broadcasting configuration.</value>
		[XmlElement("signalBroadcasting")]
		public ValbeZaSignalBroadcastingSettings SignalBroadcastingSettings
		{
			get { return _signalBroadcastingSettings; }
			set { _signalBroadcastingSettings = value; }
		}

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public void Validate()
        {
            // Only the brokers, datafeeds and instruments sections are validated. All three must
            // be present, because each is called without a null check. The other sections are left
            // as deserialized and may be null.
            this.Brokers.Validate();
            this.Datafeeds.Validate();
            this.Instruments.Validate();
        }
    }
}
