using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API
{
    /// <summary>
    /// Keeps one prototype instance for each column type; named columns are created by cloning
    /// these.
    /// </summary>
    public static class StandartColumnsRegister
    {
        /// <summary>
        /// Keyed by type, so each type has at most one prototype. It has no locking, so register
        /// and unregister should run on a single thread.
        /// </summary>
        private static readonly Dictionary<Type, object> RegisteredStandartColumns = new Dictionary<Type, object>();

        /// <summary>
        /// Registers every built-in column once, the first time the class is used. Registering a
        /// type again later is ignored.
        /// </summary>
        static StandartColumnsRegister()
        {
#if UNRESOLVED_API // the scanner's standard columns (Earnings, Distance, 52-week, Broker, Climax, Signal, StD, ...) stand nowhere: only the pause and instrument columns are registered
            RegisterColumn(typeof(EarningsColumn));
            RegisterColumn(typeof(EarningsTimeColumn));

            RegisterColumn(typeof(DistanceHighColumn));
            RegisterColumn(typeof(DistanceHighPercentColumn));
            RegisterColumn(typeof(DistanceLowColumn));
            RegisterColumn(typeof(DistanceLowPercentColumn));
            RegisterColumn(typeof(High52WColumn));
            RegisterColumn(typeof(LastHigh52WColumn));
            RegisterColumn(typeof(Low52WColumn));
            RegisterColumn(typeof(LastLow52WColumn));

            RegisterColumn(typeof(BrokerColumn));
            RegisterColumn(typeof(BuyBottomColumn));
            RegisterColumn(typeof(BuyBottomClearColumn));
            RegisterColumn(typeof(BuyClimaxClearColumn));
            RegisterColumn(typeof(BuyClimaxTopColumn));
            RegisterColumn(typeof(ConstantLinesColumn));
            RegisterColumn(typeof(ConstantLinesPercentColumn));
            RegisterColumn(typeof(DistanceToOtherStockColumn));
            RegisterColumn(typeof(DistanceToOtherStockPercentColumn));
            RegisterColumn(typeof(DistanceToOtherStockClearColumn));
            RegisterColumn(typeof(DistanceToOtherStockPercentClearColumn));
            RegisterColumn(typeof(LastPriceColumn));
            RegisterColumn(typeof(LastSignalColumn));
            RegisterColumn(typeof(MoneyManagementColumn));
            RegisterColumn(typeof(NewPriceColumn));
            RegisterColumn(typeof(NewPriceClearColumn));
            RegisterColumn(typeof(PatternColumn));
            RegisterColumn(typeof(PauseColumn));
            RegisterColumn(typeof(ProfitColumn));
            RegisterColumn(typeof(SellBottomColumn));
            RegisterColumn(typeof(SellBottomClearColumn));
            RegisterColumn(typeof(SellClimaxColumn));
            RegisterColumn(typeof(SellClimaxClearColumn));
            RegisterColumn(typeof(StD));
            RegisterColumn(typeof(StopLossColumn));
            RegisterColumn(typeof(SymbolColumn));
            RegisterColumn(typeof(TimingColumn));
            RegisterColumn(typeof(InstrumentColumn));
#else
            RegisterColumn(typeof(PauseColumn));
            RegisterColumn(typeof(InstrumentColumn));
#endif
        }

        /// <summary>
        /// A type already present is skipped, so a registered prototype is never replaced. A type
        /// with a public parameterless constructor is created through it; otherwise Activator
        /// tries, and throws when no usable constructor exists.
        /// </summary>
        public static void RegisterColumn(Type columnType)
        {
            if (!RegisteredStandartColumns.ContainsKey(columnType))
            {
                var ctor = columnType.GetConstructor(new Type[0]);
                if (ctor != null)
                {
                    var column = ctor.Invoke(new object[0]);
                    RegisteredStandartColumns.Add(columnType, column);
                }
                else
                    RegisteredStandartColumns.Add(columnType, Activator.CreateInstance(columnType));
            }
        }

        /// <summary>
        /// Removing a type that is not registered does nothing.
        /// </summary>
        public static void UnRegisterColumn(Type columnType)
        {
            RegisteredStandartColumns.Remove(columnType);
        }

        /// <summary>
        /// Matches the type's short name, case-sensitive; the first match wins if two namespaces
        /// share a name. The result is a clone, so the prototype is never handed out. Returns null
        /// when no type matches.
        /// </summary>
        public static ColumnBase CreateColumn(string columnName)
        {
            var pair = RegisteredStandartColumns.FirstOrDefault(p => p.Key.Name.Equals(columnName));
            // Compared against a default pair because FirstOrDefault returns one, with a null key,
            // when nothing matches.
            if (!pair.Equals(new KeyValuePair<Type, object>()))
                return ((ColumnBase)pair.Value).Clone() as ColumnBase;

            return null;
        }
    }

    /// <summary>
    /// Base for the built-in columns. Time frame, bar count, closed-bar and price-type settings are
    /// hidden from the property grid and left out of XML.
    /// </summary>
    public abstract class StandartColumnBase : ColumnBase
    {
        public override string Infotip
        {
            // The infotip adds the concrete type name, for example "Last (StandartColumn)".
            get { return Caption + @" (" + GetType().Name + @")"; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public ITimeFrame TimeFrame { get; set; }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override int RequiredBarsCount { get; set; }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override bool CalculateOnClosedBar { get; set; }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override PriceType InputPriceType { get; set; }
    }

    /// <summary>
    /// Shows one market-data field, chosen by MarketDataType, from level-1 updates.
    /// </summary>
    [DescriptionLocalized("Str_StandartColumn_Description", typeof(Properties.Resources))]
    public sealed class StandartColumn : StandartColumnBase
    {
        #region Members

        private MarketDataType _marketDataType;

        #endregion

        #region Properties

        [System.ComponentModel.Browsable(false)]
        [XmlAttribute]
        public MarketDataType MarketDataType
        {
            get { return _marketDataType; }
            set { _marketDataType = value; }
        }

        /// <summary>
        /// Decimals to display
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public override int Decimals { get; set; }

        // Updates only in market hours
        private bool _marketTimeOnly;

        [DescriptionLocalizedAttribute("Str_Column_UpdateInMarketHoursOnly_Description", typeof(Properties.Resources))]
        [DisplayNameLocalizedAttribute("Str_Column_UpdateInMarketHoursOnly_DisplayName", typeof(Properties.Resources))]
        [CategoryGeneralAttribute]
        [System.ComponentModel.Browsable(true)]
        [XmlAttribute]
        public bool MarketTimeOnly
        {
            // Always reads true; the stored value is never returned, so the setting has no effect
            // on reads or on the saved XML.
            get { return true; }
            set
            {
                _marketTimeOnly = value;
            }
        }

        /// <summary>
        /// Display name of column
        /// </summary>
        public override string DisplayName
        {
            get { return Caption; }
        }

        [System.ComponentModel.Browsable(true)]
        public override bool AlignAtDecimalPoint { get; set; }

        /// <summary>
        /// With the lock on, values are shown at the precision of Accuracy (the tick size) rather
        /// than with the feed's decimal count.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool AccuracyLock { get; set; }

        [System.ComponentModel.Browsable(false)]
        public double Accuracy { get; set; }
        #endregion


        #region Constructor

        /// <summary>
        /// The parameterless constructor is kept because registration and XML loading build
        /// instances through it.
        /// </summary>
        public StandartColumn()
        {
        }

        public StandartColumn(MarketDataType marketDataType)
        {
            _marketDataType = marketDataType;
        }

        #endregion


        #region Methods

        /// <summary>
        /// The caption is the enum name, for example "Bid". Any custom caption is overwritten.
        /// </summary>
        protected internal override void GenerateDefaultCaption(Type type = null)
        {
            Caption = MarketDataType.ToString();
        }

        protected override void OnBarsRequirements()
        {
        }

        protected override void OnInit()
        {
            // Only the six listed types are accepted; any other type throws when the column is
            // initialised.
            switch (MarketDataType)
            {
                case MarketDataType.Last:
                    break;
                case MarketDataType.Bid:
                    break;
                case MarketDataType.Ask:
                    break;
                case MarketDataType.Volume:
                    break;
                case MarketDataType.AskSize:
                    break;
                case MarketDataType.BidSize:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override void OnLevel1(Level1Args e)
        {
            // Updates for other market-data types are ignored.
            if (MarketDataType == e.MarketDataType)
            {
                Value = (double)e.Price;
                // With the accuracy lock on, the tick size sets the precision; otherwise the
                // feed's decimal count does.
                if (AccuracyLock)
                    Accuracy = (double)e.Tick;
                else
                    Decimals = e.Decimals;
            }
        }

        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// Unlocked example: 12.3456 with Decimals 2 gives "12.35".
        /// </summary>
        public override string FormatValue(double value)
        {
            if (AccuracyLock)
                return base.FormatValue(value);
            else
                return Math.Round(value, Decimals).ToString("F" + Decimals);
        }

        public override ColumnValueHighlightType HighlightType
        {
            get
            {
                // Volume pulses green on change; prices show rising or falling.
                if (MarketDataType == MarketDataType.Volume)
                    return ColumnValueHighlightType.PulseGreen;
                return ColumnValueHighlightType.GrowingFalling;
            }
        }

        public override object Clone()
        {
            // The clone is shallow, so reference-type members stay shared with the source. The
            // caption is then regenerated from the data type.
            var col = (StandartColumn)MemberwiseClone();
            col.GenerateDefaultCaption();
            return col;
        }

        #endregion
    }

    /// <summary>
    /// Base for columns with fixed captions; default caption generation is sealed as a no-op.
    /// </summary>
    public abstract class SimplyStandartColumnBase : StandartColumnBase
    {
        public SimplyStandartColumnBase()
        {
        }

        protected internal sealed override void GenerateDefaultCaption(Type type = null)
        {
        }

        [System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public override int Decimals { get; set; }
    }

    [DescriptionLocalized("Str_QuickChartColumn_Description", typeof(Properties.Resources))]
    public sealed class QuickChartColumn : SimplyStandartColumnBase
    {
        #region Members

        private int _maxPricesToDrawCount;
        private Color _graphLineColor;

        // Updates only in market hours
        private bool _marketTimeOnly;

        #endregion

        #region Properties

        [DescriptionLocalized("Str_Column_UpdateInMarketHoursOnly_Description", typeof(Properties.Resources))]
        [DisplayNameLocalized("Str_Column_UpdateInMarketHoursOnly_DisplayName", typeof(Properties.Resources))]
        [CategoryGeneral]
        [System.ComponentModel.Browsable(true)]
        [XmlAttribute]
        public bool MarketTimeOnly
        {
            // Always reads true, whatever was assigned.
            get { return true; }
            set
            {
                _marketTimeOnly = value;
            }
        }
        /// <summary>
        /// Font to use
        /// </summary>
        [System.ComponentModel.Editor(typeof(AlroniaFontEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(false)]
        public override Font Font { get; set; }

        [DescriptionLocalized("Str_QuickChartColumn_MaxPricesToDrawCount_Description", typeof(Properties.Resources))]
        [DisplayNameLocalized("Str_QuickChartColumn_MaxPricesToDrawCount_DisplayName", typeof(Properties.Resources))]
        [CategoryGeneral]
        [System.ComponentModel.Browsable(true)]
        public int MaxPricesToDrawCount
        {
            get { return _maxPricesToDrawCount; }
            set
            {
                // Clamped to the range 15 to 50: 5 becomes 15, 80 becomes 50, and 30 stays 30.
                value = Math.Min(50, Math.Max(15, value));
                _maxPricesToDrawCount = value;
            }
        }


        [DescriptionLocalized("Str_QuickChartColumn_GraphLineColor_Description", typeof(Properties.Resources))]
        [DisplayNameLocalized("Str_QuickChartColumn_GraphLineColor_DisplayName", typeof(Properties.Resources))]
        [CategoryGeneral]
        [System.ComponentModel.Browsable(true)]
        [XmlIgnore]
        public Color GraphLineColor
        {
            get { return _graphLineColor; }
            set
            {
                _graphLineColor = value;
            }
        }

        /// <summary>
        /// The colour is saved as a signed ARGB integer; for example, opaque white is "-1". Parsing
        /// a value that is not an integer throws.
        /// </summary>
        [XmlAttribute("GraphLineColor")]
        [System.ComponentModel.Browsable(false)]
        public string XmlGraphLineColor
        {
            get { return GraphLineColor.ToArgb().ToString(); }
            set { GraphLineColor = Color.FromArgb(int.Parse(value)); }
        }
        /// <summary>
        /// Display name of column
        /// </summary>
        public override string DisplayName
        {
            get { return Caption; }
        }
        #endregion

        public QuickChartColumn()
        {
        }
    }

    [DescriptionLocalized("Str_PauseColumn_Description", typeof(Properties.Resources))]
    public sealed class PauseColumn : SimplyStandartColumnBase
    {
        [System.ComponentModel.Editor(typeof(AlroniaFontEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(false)]
        public override Font Font { get; set; }
        [System.ComponentModel.Browsable(false)]
        public override Color BackColor { get; set; }
        public PauseColumn()
        {
            // The default back colour is set here, and it is hidden from the property grid, so
            // users cannot change it there.
            BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        }
        /// <summary>
        /// Display name of column
        /// </summary>
        public override string DisplayName
        {
            get { return Caption; }
        }
    }

    [DescriptionLocalized("Str_InstrumentColumn_Description", typeof(Properties.Resources))]
    public sealed class InstrumentColumn : SimplyStandartColumnBase
    {
        protected override void OnInit()
        {
            // The alignment is forced to left on every init, overriding any saved setting.
            ContentAlignment = StringHorizontalAlignment.Left;
        }

        public InstrumentColumn()
        {
        }

        /// <summary>
        /// Display name of column
        /// </summary>
        public override string DisplayName
        {
            get { return Caption; }
        }
    }
}
