using System.ComponentModel;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System.Xml.Serialization;

namespace ValbeZa.Custom.Indicators
{
    /// <summary>
    /// Base for indicators that expose one data series per option value. Each value pairs a hidden
    /// output series with a "Show" switch in the "Option Update" group.
    /// </summary>
    public abstract class OptionMultiSeriesSelectorBase : OptionInstrumentSelectorByParamsBase
    {
        #region Input Parameters

        /// <summary>
        /// Output series are runtime data. XmlIgnore keeps them out of saved indicator settings,
        /// and Browsable(false) keeps them off the property grid.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public DataSeries Ask { get { return null; } }
        /// <summary>
        /// The same attribute pair applies to every output series below, in whichever order the
        /// attributes are listed.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public DataSeries AskSize { get { return null; } }
        [XmlIgnore, Browsable(false)]
        public DataSeries Bid { get { return null; } }
        [Browsable(false), XmlIgnore]
        public DataSeries BidSize { get { return null; } }
        [XmlIgnore, Browsable(false)]
        public DataSeries Last { get { return null; } }
        /// <summary>
        /// Named OptionVolume rather than Volume. It is paired with the ShowVolume switch.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public DataSeries OptionVolume { get { return null; } }
        [Browsable(false), XmlIgnore]
        public DataSeries Delta { get { return null; } }
        [Browsable(false), XmlIgnore]
        public DataSeries Gamma { get { return null; } }
        [Browsable(false), XmlIgnore]
        public DataSeries Vega { get { return null; } }
        [Browsable(false), XmlIgnore]
        public DataSeries Theta { get { return null; } }
        [Browsable(false), XmlIgnore]
        public DataSeries ImpliedVolatility { get { return null; } }
        [Browsable(false), XmlIgnore]
        public DataSeries OpenInterest { get { return null; } }

        /// <summary>
        /// Each Show switch is public and has no XmlIgnore, so it appears in the property grid
        /// under "Option Update" and takes part in XML serialization of the settings.
        /// </summary>
        [DisplayName("Show Ask")]
        [Category("Option Update")]
        public bool ShowAsk { get { return true; } set { } }
        [Category("Option Update")]
        [DisplayName("Show Ask Size")]
        public bool ShowAskSize { get { return true; } set { } }
        [Category("Option Update")]
        [DisplayName("Show Bid")]
        public bool ShowBid { get { return true; } set { } }
        [DisplayName("Show Bid Size")]
        [Category("Option Update")]
        public bool ShowBidSize { get { return true; } set { } }
        [DisplayName("Show Last")]
        [Category("Option Update")]
        public bool ShowLast { get { return true; } set { } }
        /// <summary>
        /// ShowVolume controls the OptionVolume series.
        /// </summary>
        [DisplayName("Show Volume")]
        [Category("Option Update")]
        public bool ShowVolume { get { return true; } set { } }
        [DisplayName("Show Delta")]
        [Category("Option Update")]
        public bool ShowDelta { get { return true; } set { } }
        [Category("Option Update")]
        [DisplayName("Show Gamma")]
        public bool ShowGamma { get { return true; } set { } }
        [Category("Option Update")]
        [DisplayName("Show Vega")]
        public bool ShowVega { get { return true; } set { } }
        [DisplayName("Show Theta")]
        [Category("Option Update")]
        public bool ShowTheta { get { return true; } set { } }
        [Category("Option Update")]
        [DisplayName("Show Implied Volatility")]
        public bool ShowImpliedVolatility { get { return true; } set { } }
        [DisplayName("Show Open Interest")]
        [Category("Option Update")]
        public bool ShowOpenInterest { get { return true; } set { } }

        #endregion

        protected void InitOutputDescriptors()
        {
        }

        protected void InitCaption()
        {
        }

        /// <summary>
        /// Maps one OptionUpdateType to its matching output series.
        /// </summary>
        protected DataSeries GetOutput(OptionUpdateType updateType)
        {
            return null;
        }
    }
}
