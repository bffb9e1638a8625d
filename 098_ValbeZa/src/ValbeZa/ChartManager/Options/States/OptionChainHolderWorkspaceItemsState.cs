/*
 * Defines the persisted state of an option chain workspace item: the chain's settings, its
 * instrument and the combo orders panel. Every getter and setter here only reads or writes its
 * backing field, so the classes enforce no rules beyond field defaults and attribute metadata. XML
 * serialization attributes decide how each value is written. Component-model attributes decide how
 * the settings are named, grouped and shown in a property grid. Nested state objects, such as the
 * strike ranges and expiration parameters, are stored as separate child elements under the
 * settings.
 */
using System;
using ValbeZa.ChartManager.Options.Args;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using TradingPadIdentifiers;

namespace ValbeZa.ChartManager.Options.States
{
    /// <summary>
    /// Marked Serializable for runtime serialization; the XML form comes from the public read-write
    /// properties and their attributes.
    /// </summary>
    [Serializable]
    public class OptionChainHolderWorkspaceItemsState : WorkspaceItemState
    {
        private OptionChainSettings _optionChainSettings;
        private InstrumentState _instrument;
        private ComboOrdersSettings _comboOrdersSettings;
        /// <summary>
        /// Reports the same identifier from TradingPadIdentifiers2 whatever settings are stored.
        /// </summary>
        public override Guid PluginId
        {
            get
            {
                return TradingPadIdentifiers2.DefaultTradingPadId;
            }
        }
        /// <summary>
        /// Each of the three nested objects is written as a child element and stays null until
        /// assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public OptionChainSettings OptionChainSettings
        {
            get { return _optionChainSettings; }
            set { _optionChainSettings = value; }
        }
        [System.Xml.Serialization.XmlElement]
        public InstrumentState Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }
        [System.Xml.Serialization.XmlElement]
        public ComboOrdersSettings ComboOrdersSettings
        {
            get { return _comboOrdersSettings; }
            set { _comboOrdersSettings = value; }
        }
    }

    /// <summary>
    /// Holds only the relative height of the combo orders panel; no range is checked on the value.
    /// </summary>
    [Serializable]
    public class ComboOrdersSettings
    {
        private float _panelRelativeHeight;
        public float PanelRelativeHeight
        {
            get { return _panelRelativeHeight; }
            set { _panelRelativeHeight = value; }
        }
    }
    /// <summary>
    /// ExpandableObjectConverter lets a property grid unfold these settings into their own
    /// properties, and the base UITypeEditor supplies no custom editing UI.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class OptionChainSettings :
        SettingsBase<OptionChainSettings>
    {
        private System.Drawing.Color _optionStrikeLineColor;
        private System.Drawing.Color _optionExpiryLineColor;
        private float _panelRelativeHeight;
        private int _strikesCount;
        private int _refreshRate;
        /// <summary>
        /// The only field given a starting value; every other field begins at its type default
        /// until assigned.
        /// </summary>
        private bool _isHolder = true;
        private bool _showSpreadAsPercentage;
        private ValbeZa.ChartManager.Options.OptionLinesDisplayMode _optionLinesDisplayMode;
        private Nevron.UI.WinForm.Controls.ExpanderState _settingsPanelState;
        private bool _optionChainEnabled;
        private OptionChainColumnStates _columns;
        private FilterStates _filters;
        private StrikeRangeState _upperStrikeRange;
        private StrikeRangeState _lowerStrikeRange;
        private ExpirationsParamsState _expirationsParams;
        /// <summary>
        /// Hidden from the property grid but still written to XML as an element, because it is a
        /// public read-write property without XmlIgnore.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsHolder
        {
            get { return _isHolder; }
            set { _isHolder = value; }
        }
        [System.Xml.Serialization.XmlAttribute]
        [System.ComponentModel.Category("Main Parameters")]
        public bool OptionChainEnabled
        {
            get { return _optionChainEnabled; }
            set { _optionChainEnabled = value; }
        }
        /// <summary>
        /// DefaultValue does not initialize the field. It tells the property grid which value
        /// counts as unchanged, and lets XmlSerializer skip writing the value when it equals 500.
        /// </summary>
        [System.ComponentModel.Description("Refresh Rate of OptionChain grid (in milliseconds)")]
        [System.ComponentModel.DisplayName("Refresh Rate")]
        [System.ComponentModel.DefaultValue(500)]
        [System.ComponentModel.Category("Main Parameters")]
        [System.Xml.Serialization.XmlAttribute]
        public int RefreshRate
        {
            get { return _refreshRate; }
            set { _refreshRate = value; }
        }
        [System.ComponentModel.Description("Add Vertical and Horizontal lines for selected Options in OptionChain")]
        [System.Xml.Serialization.XmlAttribute]
        [System.ComponentModel.Category("Main Parameters")]
        [System.ComponentModel.DisplayName("Options Lines")]
        [System.ComponentModel.DefaultValue(ValbeZa.ChartManager.Options.OptionLinesDisplayMode.None)]
        public ValbeZa.ChartManager.Options.OptionLinesDisplayMode OptionLinesDisplayMode
        {
            get { return _optionLinesDisplayMode; }
            set { _optionLinesDisplayMode = value; }
        }
        /// <summary>
        /// The color is written as an element through the XmlColor type instead of being serialized
        /// as a Color directly.
        /// </summary>
        [System.ComponentModel.DisplayName("OptionStrike line color")]
        [System.ComponentModel.Category("Main Parameters")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "YellowGreen")]
        [System.Xml.Serialization.XmlElement(typeof(ValbeZa.Plugins.Xml.XmlColor))]
        public System.Drawing.Color OptionStrikeLineColor
        {
            get { return _optionStrikeLineColor; }
            set { _optionStrikeLineColor = value; }
        }
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "YellowGreen")]
        [System.ComponentModel.DisplayName("OptionExpiry line color")]
        [System.Xml.Serialization.XmlElement(typeof(ValbeZa.Plugins.Xml.XmlColor))]
        [System.ComponentModel.Category("Main Parameters")]
        public System.Drawing.Color OptionExpiryLineColor
        {
            get { return _optionExpiryLineColor; }
            set { _optionExpiryLineColor = value; }
        }
        /// <summary>
        /// Written as an attribute holding the enum member's name; the declared default is the
        /// enum's zero value.
        /// </summary>
        [System.ComponentModel.Category("Main Parameters")]
        [System.Xml.Serialization.XmlAttribute]
        [System.ComponentModel.DefaultValue(default(Nevron.UI.WinForm.Controls.ExpanderState))]
        [System.ComponentModel.DisplayName("Settings Bar state")]
        public Nevron.UI.WinForm.Controls.ExpanderState SettingsPanelState
        {
            get { return _settingsPanelState; }
            set { _settingsPanelState = value; }
        }
        /// <summary>
        /// Only the display flag is stored here; the percentage formula in the description is not
        /// computed in this class.
        /// </summary>
        [System.ComponentModel.Description("Show spread column as Percent (Math.Abs(Bid-Ask) / Last)")]
        [System.Xml.Serialization.XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Show spread column as Percent")]
        [System.ComponentModel.Category("Main Parameters")]
        public bool ShowSpreadAsPercentage
        {
            get { return _showSpreadAsPercentage; }
            set { _showSpreadAsPercentage = value; }
        }
        /// <summary>
        /// Without an XML attribute, this property and StrikesCount are written as child elements,
        /// the default form for public read-write properties.
        /// </summary>
        [System.ComponentModel.Category("Main Parameters")]
        [System.ComponentModel.DisplayName("Panel Rel. Height (%)")]
        [System.ComponentModel.Description("OptionChain Panel Relative Height")]
        [System.ComponentModel.DefaultValue(50)]
        public float PanelRelativeHeight
        {
            get { return _panelRelativeHeight; }
            set { _panelRelativeHeight = value; }
        }
        /// <summary>
        /// No bound is checked, so zero or negative counts are stored as given.
        /// </summary>
        [System.ComponentModel.DefaultValue(10)]
        [System.ComponentModel.Description("Strikes count")]
        [System.ComponentModel.Category("Main Parameters")]
        [System.ComponentModel.DisplayName("Strikes count")]
        public int StrikesCount
        {
            get { return _strikesCount; }
            set { _strikesCount = value; }
        }
        /// <summary>
        /// Column and filter states are hidden from the grid and persisted only through XML.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [System.ComponentModel.Browsable(false)]
        public OptionChainColumnStates Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }
        [System.Xml.Serialization.XmlElement]
        [System.ComponentModel.Browsable(false)]
        public FilterStates Filters
        {
            get { return _filters; }
            set { _filters = value; }
        }
        /// <summary>
        /// Upper and lower strike ranges are kept as two independent StrikeRangeState objects;
        /// nothing here checks that they are set or correctly ordered.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [System.ComponentModel.Browsable(false)]
        public StrikeRangeState UpperStrikeRange
        {
            get { return _upperStrikeRange; }
            set { _upperStrikeRange = value; }
        }
        [System.Xml.Serialization.XmlElement]
        [System.ComponentModel.Browsable(false)]
        public StrikeRangeState LowerStrikeRange
        {
            get { return _lowerStrikeRange; }
            set { _lowerStrikeRange = value; }
        }
        /// <summary>
        /// Stores the ExpirationsParamsState form produced by ExpirationParams.ToState and read
        /// back with ExpirationParams.FromState.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [System.ComponentModel.Browsable(false)]
        public ExpirationsParamsState ExpirationsParams
        {
            get { return _expirationsParams; }
            set { _expirationsParams = value; }
        }
        /// <summary>
        /// XmlIgnore keeps this get-only collection out of the XML, while the grid still lists it
        /// under Other Parameters.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Category("Other Parameters")]
        [System.ComponentModel.DisplayName("OptionChain columns")]
        public OptionChainColumnsTemplateCollection ColumnTemplateCollection { get; }
        /// <summary>
        /// Initialized once from DefaultSettingsProvider by the type initializer and shared by
        /// every caller; XmlSerializer does not write it because it is static.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static OptionChainSettings Default { get; } = DefaultSettingsProvider.OptionChainDefaultSettings;
    }

    /// <summary>
    /// Describes one strike range: a mode, whether the range is fixed, and a From and To pair of
    /// doubles.
    /// </summary>
    [Serializable]
    public class StrikeRangeState
    {
        private StrikeRangeMode _rangeMode;
        private bool _isRangeFixed;
        /// <summary>
        /// From and To are stored as given, so From may exceed To, or either may be NaN.
        /// </summary>
        private double _from;
        private double _to;
        public StrikeRangeMode RangeMode
        {
            get
            {
                return _rangeMode;
            }
            set
            {
                _rangeMode = value;
            }
        }
        public bool IsRangeFixed
        {
            get
            {
                return _isRangeFixed;
            }
            set
            {
                _isRangeFixed = value;
            }
        }
        public double From
        {
            get
            {
                return _from;
            }
            set
            {
                _from = value;
            }
        }
        public double To
        {
            get
            {
                return _to;
            }
            set
            {
                _to = value;
            }
        }
    }
}
