/*
 * Holds the display settings of a time-and-sales view: text alignments, a background color, fore
 * and back colors for trades above the ask, at the ask, at the bid, below the bid and inside the
 * spread, daily high and low colors, a font, a width, and lists of quantity filters and alerts.
 * Every property is described for both a property grid and XmlSerializer, and Font travels through
 * an XmlFont surrogate. Clone makes a deep copy whose lists hold cloned entries, and a static
 * constructor builds a default instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.DOM
{
    public partial class TimeSalesSettings : SettingsBase<TimeSalesSettings>
    {
		#region Variables

	    /// <summary>
	    /// This is a shared instance built once by the static constructor.
	    /// </summary>
	    private static readonly TimeSalesSettings DefaultSettings;

	    /// <summary>
	    /// Both lists are created here because their properties have no setter. XmlSerializer fills
	    /// a get-only collection by adding to the instance it already holds.
	    /// </summary>
	    private List<QuantityFilter> _quantityFilters = new List<QuantityFilter>();

	    private List<QuantityAlert> _quantityAlerts = new List<QuantityAlert>();

	    #endregion

		#region Public Properties

	    #region Alignment

	    [Category("Alignments")]
	    [XmlAttribute]
	    [DefaultValue(StringHorizontalAlignment.Center)]
	    [DisplayName("Price Alignment")]
	    public StringHorizontalAlignment PriceAlignment { get; set; }

	    [Category("Alignments")]
	    [DefaultValue(StringHorizontalAlignment.Center)]
	    [XmlAttribute]
	    [DisplayName("Size Alignment")]
	    public StringHorizontalAlignment SizeAlignment { get; set; }

	    #endregion

	    #region Color

		/// <summary>
		/// DefaultValue only informs the grid and the serializer and assigns nothing. A new
		/// instance holds Color.Empty here until something sets it.
		/// </summary>
		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Black")]
		[DisplayName("Background Color")]
        public Color BackgroundColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Transparent")]
		[DisplayName("Above Ask Back Color")]
		public Color AboveAskBackColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Gold")]
		[DisplayName("Above Ask Fore Color")]
		public Color AboveAskForeColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Transparent")]
		[DisplayName("At Ask Back Color")]
		public Color AtAskBackColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "ForestGreen")]
		[DisplayName("At Ask Fore Color")]
		public Color AtAskForeColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Transparent")]
		[DisplayName("At Bid Back Color")]
		public Color AtBidBackColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "DodgerBlue")]
		[DisplayName("At Bid Fore Color")]
		public Color AtBidForeColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Transparent")]
		[DisplayName("Below Bid Back Color")]
		public Color BelowBidBackColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "DeepPink")]
		[DisplayName("Below Bid Fore Color")]
		public Color BelowBidForeColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Transparent")]
		[DisplayName("In Spread Back Color")]
		public Color InSpreadBackColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "WhiteSmoke")]
		[DisplayName("In Spread Fore Color")]
		public Color InSpreadForeColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "LimeGreen")]
		[DisplayName("Daily High Color")]
		public Color DailyHighColor { get; set; }

		[CategoryColorsAttribute]
		[XmlElement(typeof(XmlColor))]
		[DefaultValue(typeof(Color), "Red")]
		[DisplayName("Daily Low Color")]
		public Color DailyLowColor { get; set; }

	    #endregion

	    #region Font

		/// <summary>
		/// Font is excluded from XML. The XmlFont property below reads and writes it instead,
		/// converting between Font and XmlFont in both directions.
		/// </summary>
		[DisplayName("Font")]
		[Category("Fonts")]
		[DefaultValue(typeof(Font), "Microsoft Sans Serif, 8.25pt")]
		[XmlIgnore]
		public Font Font { get; set; }

		/// <summary>
		/// Hidden from the property grid. This is only the XML form of Font.
		/// </summary>
		[XmlElement("Font")]
		[Browsable(false)]
        public XmlFont XmlFont { get { return Font; } set { Font = value; } }

	    #endregion

	    #region Special

		/// <summary>
		/// The 140 is metadata only. A newly constructed instance holds 0 here until it is
		/// assigned.
		/// </summary>
		[CategorySpecial]
		[DefaultValue(140)]
		[DisplayName("TimeSales Width")]
		public int TimeSalesWidth { get; set; }

	    #endregion

	    #region Filter & Alerts

		/// <summary>
		/// The list object is fixed, so callers and the deserializer change only its contents.
		/// Clone is the one place that replaces the backing field.
		/// </summary>
		[Category("Filters & Alerts")]
        [XmlArray]
		[DisplayName("Quantity Filters")]
		public List<QuantityFilter> QuantityFilters { get { return _quantityFilters; } }

		[Category("Filters & Alerts")]
        [XmlArray]
		[DisplayName("Quantity Alerts")]
		public List<QuantityAlert> QuantityAlerts { get { return _quantityAlerts; } }

	    #endregion

	    #endregion

		#region Public Methods

        /// <summary>
        /// Copies each property one by one. Colors and alignments are value types, but Font is a
        /// reference, so the clone shares the same Font object. Both lists are rebuilt with
        /// ConvertAll, so every filter and alert in the clone is a separate copy. A property added
        /// to the class must also be added here, or clones will lose it.
        /// </summary>
        public override TimeSalesSettings Clone()
	    {
	        var clone = new TimeSalesSettings
	        {
	            BackgroundColor = BackgroundColor,
	            AboveAskBackColor = AboveAskBackColor,
	            AboveAskForeColor = AboveAskForeColor,
	            AtAskBackColor = AtAskBackColor,
	            AtAskForeColor = AtAskForeColor,
	            AtBidBackColor = AtBidBackColor,
	            AtBidForeColor = AtBidForeColor,
	            BelowBidBackColor = BelowBidBackColor,
	            BelowBidForeColor = BelowBidForeColor,
	            InSpreadBackColor = InSpreadBackColor,
	            InSpreadForeColor = InSpreadForeColor,
	            DailyHighColor = DailyHighColor,
	            DailyLowColor = DailyLowColor,
	            Font = Font,
	            TimeSalesWidth = TimeSalesWidth,
	            PriceAlignment = PriceAlignment,
	            SizeAlignment = SizeAlignment,
	            _quantityFilters = QuantityFilters.ConvertAll(o => o.Clone()),
	            _quantityAlerts = QuantityAlerts.ConvertAll(o => o.Clone())
	        };
	        return clone;
	    }

        #region Serialize Methods
        /// <summary>
        /// Each method returns true, so any consumer that honors the ShouldSerialize pattern writes
        /// these colors even when they equal their DefaultValue.
        /// </summary>
        public bool ShouldSerializeBackgroundColor() { return true; }
		public bool ShouldSerializeAboveAskBackColor() { return true; }
		public bool ShouldSerializeAboveAskForeColor() { return true; }
		public bool ShouldSerializeAtAskBackColor() { return true; }
		public bool ShouldSerializeAtAskForeColor() { return true; }
		public bool ShouldSerializeAtBidBackColor() { return true; }
		public bool ShouldSerializeAtBidForeColor() { return true; }
		public bool ShouldSerializeBelowBidBackColor() { return true; }
		public bool ShouldSerializeBelowBidForeColor() { return true; }
		public bool ShouldSerializeInSpreadBackColor() { return true; }
		public bool ShouldSerializeInSpreadForeColor() { return true; }
		public bool ShouldSerializeDailyHighColor() { return true; }
		public bool ShouldSerializeDailyLowColor() { return true; }

	    /// <summary>
	    /// The same rule covers the font surrogate and both lists, so they are written rather than
	    /// skipped.
	    /// </summary>
	    public bool ShouldSerializeXmlFont() { return true; }
	    public bool ShouldSerializeQuantityFilters() { return true; }
	    public bool ShouldSerializeQuantityAlerts() { return true; }
        #endregion

        #endregion

        /// <summary>
        /// Runs once, before the type is first used. The initializer sets only the colors, to the
        /// same values as their DefaultValue attributes. Font stays null, TimeSalesWidth stays 0
        /// and the alignments keep their enum default in DefaultSettings.
        /// </summary>
        static TimeSalesSettings()
        {
            DefaultSettings = new TimeSalesSettings
            {
                BackgroundColor = Color.Black,
                AboveAskBackColor = Color.Transparent,
                AboveAskForeColor = Color.Gold,
                AtAskBackColor = Color.Transparent,
                AtAskForeColor = Color.ForestGreen,
                AtBidBackColor = Color.Transparent,
                AtBidForeColor = Color.DodgerBlue,
                BelowBidBackColor = Color.Transparent,
                BelowBidForeColor = Color.DeepPink,
                InSpreadBackColor = Color.Transparent,
                InSpreadForeColor = Color.WhiteSmoke,
                DailyHighColor = Color.LimeGreen,
                DailyLowColor = Color.Red,
            };
        }
    }
}
