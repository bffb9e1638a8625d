/*
 * Holds the options for how a backtest handles advanced orders: a decision mode, and two flags for
 * computing entry and exit market orders on bar close. Each option is saved as an XML attribute
 * and shown in a property grid. The DefaultValue attributes only tell the serializer and the grid
 * which value counts as the default. They assign nothing, so a new instance starts with the enum's
 * zero value and false. Clone gives an independent copy because all three members are value types.
 */
namespace ValbeZa.API.Backtesting
{
    #region Using directives

    using System.ComponentModel;
    using System.Xml.Serialization;
    using Cappuccino = ValbeZa.API.Properties.Resources;
    using ValbeZa.Helper;
    using ValbeZa.Plugins.Backtesting;
    using ValbeZa.Plugins.TypeConverters;

    #endregion

    public class BacktestingAdvOrdersHandlingSettings : SettingsBase<BacktestingAdvOrdersHandlingSettings>,
                                                        IBacktestingAdvOrdersHandlingSettings
    {
        /// <summary>
        /// Backing field of DecisionMode. The empty constructor leaves it at the enum's zero value.
        /// </summary>
        private BacktestingAdvOrdersHandlingDecisionMode _decisionMode;
        # region Constructors and fields

        /// <summary>Initializes a new instance of the <see cref="BacktestingAdvOrdersHandlingSettings" /> class. Create new settings with default values.</summary>
        public BacktestingAdvOrdersHandlingSettings()
        {
        }

        #endregion

        /// <summary>
        /// Saved as an XML attribute named DecisionMode. When the value equals BestCase,
        /// XmlSerializer leaves the attribute out.
        /// </summary>
        [XmlAttribute("DecisionMode")]
        [TypeConverter(typeof(EnumTypeConverter))]
        [DisplayName("Decision Mode")]
        [DefaultValue(BacktestingAdvOrdersHandlingDecisionMode.BestCase)]
        [Browsable(true)]
        public BacktestingAdvOrdersHandlingDecisionMode DecisionMode
        {
            get { return (_decisionMode); }
            set { _decisionMode = value; }
        }

        /// <summary>
        /// Both flags default to false, so a saved file only carries them when they are set.
        /// </summary>
        [XmlAttribute("CalculateEntryMarketOrdersOnClose")]
        [DefaultValue(false)]
        [Browsable(true)]
        [DisplayName("Calculate Entry Market Orders OnClose")]
        public bool CalculateEntryMarketOrdersOnClose { get; set; }

        [XmlAttribute("CalculateExitMarketOrdersOnClose")]
        [DefaultValue(false)]
        [Browsable(true)]
        [DisplayName("Calculate Exit Market Orders OnClose")]
        public bool CalculateExitMarketOrdersOnClose { get; set; }

        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// A copy of the settings.
        /// </summary>
        public override BacktestingAdvOrdersHandlingSettings Clone()
        {
            // MemberwiseClone suffices here: the enum and the two bools are copied by value, so
            // editing the copy leaves this instance unchanged.
            return (BacktestingAdvOrdersHandlingSettings)MemberwiseClone();
        }
    }
}
