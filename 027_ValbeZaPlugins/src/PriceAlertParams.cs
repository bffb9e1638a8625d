/*
 * Holds one price alert's settings in a form XmlSerializer can write and read, mostly as plain
 * get/set properties over backing fields. The instrument object itself is skipped and round-trips
 * as text through InstrumentString, which is resolved against the current core when read back.
 * Price, IsActive and DefLastPrice are also kept out of the XML.
 */
namespace ValbeZa.Plugins
{
    using System.Xml.Serialization;

    public sealed class PriceAlertParams
	{
        private Instrument instrument;
		/// <summary>
		/// Excluded from XML; InstrumentString carries the instrument instead.
		/// </summary>
		[XmlIgnore]
		public Instrument Instrument 
        {
            get 
            {
                return this.instrument;
            }

            set
            {
                this.instrument = value;
            }
        }

		/// <summary>
		/// Serialized form of Instrument: null when there is no instrument, otherwise the
		/// instrument's ToString text.
		/// </summary>
		public string InstrumentString 
		{
			get 
            {
                return this.Instrument == null ? null : this.Instrument.ToString();
            }

			set
			{
                // Null or empty text clears the instrument; any other text is looked up through
                // CoreInstanse.Current.InstrumentManager, so the core must already be set up when
                // this setter runs, including during deserialization.
                this.Instrument = string.IsNullOrEmpty(value) ? null : CoreInstanse.Current.InstrumentManager.GetInstrument(value);
			}
		}

        private double price;
		/// <summary>
		/// Marked XmlIgnore, so the trigger price is neither written nor read and stays 0 after
		/// deserialization unless code sets it.
		/// </summary>
		[XmlIgnore]
		public double Price 
        {
            get
            {
                return this.price;
            }
            set
            {
                this.price = value;
            }
        }

        private TriggerOnPriceType triggerOn;
        public TriggerOnPriceType TriggerOn 
        {
            get 
            {
                return triggerOn;
            }
            set
            {
                triggerOn = value;
            }
        }

        private PriceAlertQuotesProcessMode quotesProcessMode;
        public PriceAlertQuotesProcessMode QuotesProcessMode 
        {
            get 
            {
                return quotesProcessMode;
            }
            set
            {
                quotesProcessMode = value;
            }
        }

        private string reason;
		public string Reason 
        {
            get
            {
                return this.reason;
            }

            set
            {
                this.reason = value;
            }
        }

        /// <summary>
        /// Defaults to true; XmlSerializer runs the field initializers when it creates the object,
        /// so a missing element leaves the flag on.
        /// </summary>
        private bool isSoundEnabled = true;
		public bool IsSoundEnabled 
        {
            get
            {
                return this.isSoundEnabled;
            }
            set
            {
                this.isSoundEnabled = value;
            }
        }

		private string sound;
		public string Sound 
        {
            get
            {
                return this.sound;
            }

            set
            {
                this.sound = value;
            }
        }

        /// <summary>
        /// Also true by default, as are the message box, mobile notification, global and active
        /// flags below.
        /// </summary>
        private bool is2SendEmail = true;
		public bool Is2SendEmail 
        {
            get
            {
                return this.is2SendEmail;
            }
            set
            {
                this.is2SendEmail = value;
            }
        }

		private string emailAddress;
		public string EmailAddress 
        {
            get
            {
                return this.emailAddress;
            }

            set
            {
                this.emailAddress = value;
            }
        }

        private bool is2ShowMessageBox = true;
		public bool Is2ShowMessageBox 
        {
            get
            {
                return this.is2ShowMessageBox;
            }
            set
            {
                this.is2ShowMessageBox = value;
            }
        }

		private bool isMobileNotification = true;
		public bool IsMobileNotification 
        {
            get
            {
                return this.isMobileNotification;
            }
            set
            {
                this.isMobileNotification = value;
            }
        }		

        private bool isGlobal = true;
        public bool IsGlobal 
        {
            get
            {
                return this.isGlobal;
            }
            set
            {
                this.isGlobal = value;
            }
        }		

        private string parameter;
        public string Parameter 
        {
            get 
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }

        private string chartId;
        public string ChartId 
        {
            get 
            {
                return chartId;
            }
            set 
            {
                chartId = value;
            }
        }

        /// <summary>
        /// Runtime-only active flag, excluded from XML and true on every new instance.
        /// </summary>
        bool isactive = true;
        [XmlIgnore]
        public bool IsActive 
        {
            get 
            {
                return isactive;
            }
            set 
            {
                isactive = value;
            }
        }

		/// <summary>
		/// Excluded from XML and starts at 0 on each new instance, including after deserialization.
		/// </summary>
		double lastprice = 0;
        [XmlIgnore]
        public double DefLastPrice 
        {
            get 
            {
                return lastprice;
            }
            set
            {
                lastprice = value;
            }
        }
	}
}
