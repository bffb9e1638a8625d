/*
 * Holds the settings of a backtest run. Callers and a property grid edit them, and XmlSerializer
 * saves and loads them. Commission, date range and advanced order handling each live in one field
 * that two properties expose: an interface-typed one for callers, marked XmlIgnore, and a
 * concrete-typed one that the serializer reads and writes. Clone copies the value members, makes
 * its own copies of commission and advanced handling, and keeps the date range object shared with
 * the original.
 */
namespace ValbeZa.API.Backtesting
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Cappuccino = ValbeZa.API.Properties.Resources;
    using ValbeZa.Helper;
    using ValbeZa.Plugins.TypeConverters;

    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Attributes;
    using ValbeZa.Plugins.Backtesting;
    using ValbeZa.Plugins.Orders;
    using ValbeZa.Plugins.Utils;


    #endregion

    public sealed class BacktestingSettings : SettingsBase<BacktestingSettings>, IBacktestingSettings
    {
        /// <summary>
        /// Behind both Commission and XmlCommission. The constructor creates one, and
        /// deserialization can replace it through XmlCommission.
        /// </summary>
        private CommissionSettings _commission;
        /// <summary>
        /// Null until assigned through DateTimeRange or XmlDateTimeRange, because the constructor
        /// leaves it unset.
        /// </summary>
        private DateTimeRange _dateTimeRange;
        private BacktestingDataSourceType _dataSourceType;
        private BacktestingCurrencyMode _currencyMode;
        private BacktestingOpenTradeAtEndHandleMode _openTradeAtEndHandleMode;
        private BacktestingOrdersHandlingMode _ordersHandlingMode;
        /// <summary>
        /// Behind AdvOrdersHandlingSettings and XmlAdvOrdersHandlingSettings. It is created in the
        /// constructor with its own defaults.
        /// </summary>
        private BacktestingAdvOrdersHandlingSettings _advOrdersHandlingSettings;
        #region Constructors and fields

        /// <summary>Initializes a new instance of the <see cref="BacktestingSettings" /> class.</summary>
        public BacktestingSettings()
        {
            // The declared defaults: a million of buying power and cash, trading breaks on.
            BuyingPower = 1000000;
            // Matches its DefaultValue of 1000000, so an unchanged value is left out of the saved
            // XML.
            CashValue = 1000000;
            EnableTradingBreaks = true;
            // Created here so that Commission and AdvOrdersHandlingSettings are not null on a
            // fresh instance.
            _commission = new CommissionSettings();
            _advOrdersHandlingSettings = new BacktestingAdvOrdersHandlingSettings();
        }

        #endregion

        /// <summary>
        /// This property is not serializable for reasons of compatibility.
        /// </summary>
        [DefaultValue(false)]
        [XmlIgnore]
        [Browsable(false)]
        public bool CounterTrading
        {
            // There is no setter, so the value stays false whatever a saved file holds.
            get { return false; }
        }

        /// <summary>
        /// The constructor and the DefaultValue both give 1000000. XmlSerializer writes the
        /// attribute only when the value differs.
        /// </summary>
        [XmlAttribute, Category("Trading")]
        [DescriptionLocalized("Str_BacktestingSettings_BuyingPower_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_BuyingPower_DisplayName", typeof(Cappuccino))]
        [DefaultValue(1000000)]
        public double BuyingPower { get; set; }

        #region Properties

        [XmlAttribute, Category("Trading")]
        [DescriptionLocalized("Str_BacktestingSettings_CashValue_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_CashValue_DisplayName", typeof(Cappuccino))]
        [DefaultValue(1000000)]
        public double CashValue { get; set; }

        /// <summary>
        /// Has no DefaultValue, so the serializer always writes it. It starts at 0.
        /// </summary>
        [XmlAttribute, Category("Trading")]
        [DescriptionLocalized("Str_BacktestingSettings_Slippage_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_Slippage_DisplayName", typeof(Cappuccino))]
        public int Slippage { get; set; }

        /// <summary>
        /// Defaults to true in both the constructor and DefaultValue, so only false gets written
        /// out.
        /// </summary>
        [XmlAttribute, Category("Trading")]
        [DescriptionLocalized("Str_BacktestingSettings_EnableTradingBreaks_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_EnableTradingBreaks_DisplayName", typeof(Cappuccino))]
        [DefaultValue(true)]
        public bool EnableTradingBreaks { get; set; }

        /// <summary>
        /// Has no setter. Callers change the object itself, and ExpandableObjectConverter lets the
        /// grid open its members in place.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DescriptionLocalized("Str_BacktestingSettings_Commission_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_Commission_DisplayName", typeof(Cappuccino))]
        [Category("Trading")]
        public ICommissionSettings Commission
        {
            get { return (_commission); }
        }

        /// <summary>
        /// XmlSerializer needs a public settable property of a concrete type, which the interface
        /// property doesn't offer.
        /// </summary>
        [XmlElement("Commission")]
        [Browsable(false)]
        public CommissionSettings XmlCommission
        {
            get { return (_commission); }
            set { _commission = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public IDateTimeRange DateTimeRange
        {
            get { return (_dateTimeRange); }
            // The cast throws InvalidCastException for an IDateTimeRange that isn't a
            // DateTimeRange. A null value stays null.
            set { _dateTimeRange = (DateTimeRange)value; }
        }

        /* this one is needed for xml serialization */
        [Browsable(false)]
        [XmlElement("DateTimeRange")]
        public DateTimeRange XmlDateTimeRange
        {
            get { return (_dateTimeRange); }
            set { _dateTimeRange = value; }
        }

        /// <summary>
        /// Hidden from the grid and saved as an attribute. It starts at the enum's zero value.
        /// </summary>
        [Browsable(false)]
        [XmlAttribute("DataSourceType")]
        public BacktestingDataSourceType DataSourceType
        {
            get { return (_dataSourceType); }
            set { _dataSourceType = value; }
        }

        [XmlAttribute("CurrencyMode")]
        [Category("Trading")]
        [DescriptionLocalized("Str_BacktestingSettings_CurrencyMode_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_CurrencyMode_DisplayName", typeof(Cappuccino))]
        [TypeConverter(typeof(EnumTypeConverter))]
        public BacktestingCurrencyMode CurrencyMode
        {
            get { return (_currencyMode); }
            set { _currencyMode = value; }
        }

        [XmlAttribute("OpenTradeAtEndHandleMode")]
        [Category("Trading")]
        [DescriptionLocalized("Str_BacktestingSettings_OpenTradeAtEndHandleMode_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_OpenTradeAtEndHandleMode_DisplayName", typeof(Cappuccino))]
        [TypeConverter(typeof(EnumTypeConverter))]
        public BacktestingOpenTradeAtEndHandleMode OpenTradeAtEndHandleMode
        {
            get { return (_openTradeAtEndHandleMode); }
            set { _openTradeAtEndHandleMode = value; }
        }

        /// <summary>
        /// Has no XmlAttribute, so XmlSerializer writes it as a child element and not as an
        /// attribute.
        /// </summary>
        [Category("Trading")]
        [DescriptionLocalized("Str_BacktestingSettings_OrdersHandlingMode_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_OrdersHandlingMode_DisplayName", typeof(Cappuccino))]
        public BacktestingOrdersHandlingMode OrdersHandlingMode
        {
            get { return (_ordersHandlingMode); }
            set { _ordersHandlingMode = value; }
        }

        [XmlIgnore]
        [Category("Trading")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DescriptionLocalized("Str_BacktestingSettings_AdvOrdersHandlingSettings_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_BacktestingSettings_AdvOrdersHandlingSettings_DisplayName", typeof(Cappuccino))]
        public IBacktestingAdvOrdersHandlingSettings AdvOrdersHandlingSettings
        {
            // Read-only for callers. The serialized form goes through
            // XmlAdvOrdersHandlingSettings.
            get { return (_advOrdersHandlingSettings); }
        }

        /// <summary>
        /// Appears in the grid but is XmlIgnore, so it is not saved and comes back as
        /// default(DateTime) after loading.
        /// </summary>
        [Category("Strategy")]
        [DescriptionLocalized("Str_DayCancellationOfOrders_AdvOrdersHandlingSettings_Description", typeof(Cappuccino))]
        [DisplayNameLocalized("Str_DayCancellationOfOrders_AdvOrdersHandlingSettings_DisplayName", typeof(Cappuccino))]
        [XmlIgnore]
        public DateTime DayCancellationOfOrders { get; set; }

        /* this one is needed for xml serialization */
        [Browsable(false)]
        [XmlElement("AdvOrdersHandlingSettings")]
        public BacktestingAdvOrdersHandlingSettings XmlAdvOrdersHandlingSettings
        {
            // The concrete-typed twin of AdvOrdersHandlingSettings that the serializer uses to
            // read and write the nested settings.
            get { return (_advOrdersHandlingSettings); }
            set { _advOrdersHandlingSettings = value; }
        }
		#endregion
        public Currencies GetCurrency(IInstrument instrument)
        {
            return default(Currencies);
        }

        /// <summary>
        /// A copy with its own commission and advanced orders handling settings.
        /// </summary>
        public override BacktestingSettings Clone()
        {
            // A shallow copy. Value members are copied, and _dateTimeRange still refers to the
            // same object as the original's.
            var clone = (BacktestingSettings)MemberwiseClone();
            // Replaces the shared commission reference with a copy so edits on one side don't
            // reach the other. A null stays null.
            clone._commission = _commission == null ? null : _commission.Clone();
            // Same for the advanced order-handling settings, whose own Clone copies its three
            // value members.
            clone._advOrdersHandlingSettings = _advOrdersHandlingSettings == null ? null : _advOrdersHandlingSettings.Clone();
            return clone;
        }
    }
}
