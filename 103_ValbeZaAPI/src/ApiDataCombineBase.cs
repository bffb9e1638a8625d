namespace ValbeZa.API
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using ValbeZa.API.Properties;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Attributes;
    using global::ValbeZa.Plugins.TimeFrames;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// This class can be used as base class for all calculation units (eg. indicators, conditions).
    /// It provides methods to set up data requirements (Multi time frame and instruments), a calculation method and method to be forced to draw something yourself (optional).
    /// </summary>
    /// <returns>
    ///  Indicator, Condition or other Calculation Unit.
    /// </returns>
    /// <remarks>
    /// Please not that all calculation unit base classes (IndicatorBase, ConditionBase, ApiDataCombineBase) are processing bar depended by default.
    /// It means, the ProcessingBarIndex is > 0.
    /// If you want to develop for e.g. if you want to know e.g. the last price and you want a snap shot you may be interested in ApiBase class then.
    /// </remarks>
    /// 
    public abstract partial class ApiDataCombineBase : ApiBase, IApiDataCombine, System.ICloneable, IDisposable
    {
        #region NOT INTENDED FOR PUBLIC API

        private readonly int _11_;
        private readonly int _12_;

        protected internal IMultiBars _multiBars;
        private IDataSeries _defaultDataSeries;
        private PriceType _inputPriceType;
        private IInstrument _instrument;
        private TimeFrame _timeFrame;
        private int _maximumBarsCount;
        private int _requiredBarsCount;
        private bool _calculateOnClosedBar;
        private ITimeFrame _calculationUpdatesTimeFrame;
        private ICachedCalculationUnits _cachedCalculationUnits;
        private List<Type> _usedCalculationUnits;
        private List<BarsSeriesInfo> _usedBarsSeries;
        private List<BarsSeriesCountInfo> _usedBarsSeriesCount;

        private bool _isNeedMarketDepth;
        private bool _isSetUpDone;
        private IApiDataCombine _root = null;

        internal readonly List<SeriesBase> RegisteredSeries;

        private volatile List<KeyValuePair<Delegate, object[]>> _invocationList;

        internal bool IsForceUpdate2End;

        private readonly Lazy<Level1QuoteCache> _level1QuoteCache;
        private CustomInput _customInput;
        private bool _isDisposed;
        private bool _isUpdating;
        private int _lastProcessedBarIndex;
        private double _tickSize;
        private List<MultiBars.TFBars> _tfBarsList;
        private DateTime _processBars;

        /// <summary>
        /// One millisecond above DateTime.MinValue, so it always compares greater than
        /// default(DateTime), the value the date helpers in this class return.
        /// </summary>
        private static readonly DateTime MinimumDateTime = DateTime.MinValue.AddMilliseconds(1d);

        /// <summary>
        /// Protected and parameterless because CreateCombiner&lt;T&gt; needs a public parameterless
        /// constructor (the new() constraint) on every derived unit.
        /// </summary>
        protected ApiDataCombineBase()
        {
            RegisteredSeries = new List<SeriesBase>();
            _lastProcessedBarIndex = -1;
            _inputPriceType = PriceType.Close;
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual ITradingManager TradingManager
        {
            get { return null; }
        }

        [Browsable(false)]
        public override bool IsValid
        {
            get { return true; }
        }

        [Browsable(false)]
        public override bool IsReady
        {
            get { return true; }
        }

        [Browsable(false)]
        public override string Infotip
        {
            get { return null; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public ICachedCalculationUnits CachedCalculationUnits
        {
            get { return _cachedCalculationUnits ?? (_cachedCalculationUnits = new DefaultCachedCalculationUnits(this)); }
        }

        /// <summary>
        /// Sealed so derived units cannot replace the time source: the clock's time.
        /// </summary>
        public sealed override DateTime Now()
        {
            return base.Now();
        }


        /// <summary>
        /// The instrument argument is not read: the clock's time for any instrument.
        /// </summary>
        public DateTime Now(IInstrument instrument)
        {
            return Now();
        }

        private bool IsChildOfRoot
        {
            get { return _root != null; }
        }

        /// <summary>
        /// The primary bars item of the MultiBars; the price series and the processing index come
        /// from it.
        /// </summary>
        private MultiBars.TFBars MainBarsItem
        {
            get
            {
                MultiBars multiBars = _multiBars as MultiBars;
                return multiBars != null ? (MultiBars.TFBars)multiBars.MainBarsItem : null;
            }
        }

        /// <summary>
        /// All bars series of the unit: the primary bars and those asked for in OnBarsRequirements.
        /// </summary>
        private MultiBars AllBars
        {
            get { return _multiBars as MultiBars; }
        }

        #endregion



        #region Public properties

        /// <summary>
        /// Gets or sets the PriceType of this indicator (default: close).
        /// Instead use InputPriceType, defined in IndicatorBase Class (Indicabase).
        /// </summary>
        [TypeConverter(typeof(InputPriceTypeGuiConverter))]
        [CategoryInput]
        [Parameter]
        [XmlAttribute]
        [Editor(typeof(InputPriceTypeGuiEditor), typeof(UITypeEditor))]
        [DescriptionLocalizedAttribute("Str_API_InputPriceType_Description", typeof(ValbeZa.API.Properties.Resources))]
        [DisplayNameLocalizedAttribute("Str_API_InputPriceType_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        public virtual PriceType InputPriceType
        {
            get
            {
                return _inputPriceType;
            }

            set
            {
                _inputPriceType = value;
            }
        }

        #region Custom Input

        /// <summary>
        /// This property is only needed if the property InputPriceType is set to 'Custom'.
        /// </summary>
        [Browsable(false)]
        [XmlElement]
        [Clonable(AllowAutoClone = false)]
        public CustomInput CustomInput
        {
            // Always returns null and ignores assignments, even while IsCustomInput reports true.
            get { return null; }
            set { }
        }


        /// <summary>
        /// Returns true if the property InputPriceType is set to 'Custom'.
        /// </summary>
        [Browsable(false)]
        public bool IsCustomInput
        {
            // Returns true whatever InputPriceType holds.
            get { return true; }
        }



        #endregion

        /// <summary>
        /// Note: This property is deprecated, and therefore set to XmlIgnore.
        /// Use the new InputPriceType property instead.
        /// </summary>
        [Obsolete("Use InputPriceType property instead.")]
        [Browsable(false)]
        [XmlIgnore]
        public PriceType PriceType
        {
            // Forwards to the virtual InputPriceType, so an override in a derived unit is also
            // what this obsolete property returns. Assignments are discarded.
            get { return InputPriceType; }
            set { }
        }

        /// <summary>
        /// Gets MultiBars object, that contains all BarSeries.
        /// This property is set by the provider if the indicator is starting up.
        /// (only for system internal use).
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IMultiBars MultiBars
        {
            // SetMultiBars is the member that takes the bars object together with the isCopyTf flag.
            get { return _multiBars; }
            set { SetMultiBars(value, false); }
        }

        /// <summary>
        /// Sets the multiBars
        /// </summary>
        /// <param name="multiBars"></param>
        /// <param name="isCopyTf">Fill the tfList by the marketData.</param>
        protected internal void SetMultiBars(IMultiBars multiBars, bool isCopyTf)
        {
            _multiBars = multiBars;
            _lastProcessedBarIndex = -1;
            // The cached inner units start over with it, over these bars.
            DisposeInnerCalculationUnits();
            if (isCopyTf && Bars != null)
            {
                _instrument = Bars.Instrument;
            }
        }



        /// <summary>
        /// Gets an array of indexes for all required Bars.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [Obsolete]
        public int[] ProcessingBarIndexesArray
        {
            // Obsolete counterpart of ProcessingBarIndexes. Returns null, not an empty array, so
            // callers must check for null before indexing.
            get { return null; }
        }

        /// <summary>
        /// Gets the bars object of this indicator.
        /// This variable returns the first Bars instance in the BarsArray array.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IBars Bars
        {
            // Returns null, so Bars[...] access throws NullReferenceException unless a derived
            // class hides this member.
            get { return MainBarsItem != null ? MainBarsItem.Bars : null; }
        }

        /// <summary>
        /// Gets the array of BarsSeries. All used BarsSeries are stored in this array.
        /// BarsSeriesArray[0] returns the primary (1 Min) BarsSeries.
        /// This variable is set by the provider if the indicator is starting up.
        /// (only for system internal use).
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ISeriesCollection<IBars> BarsArray
        {
            get { return AllBars != null ? AllBars.BarsArray : null; }
        }





        /// <summary>
        /// Returns the default data series of this calculation unit (close).
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray properties.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ISeriesCollection<IDataSeries> DefaultSeries
        {
            // The closes of every bars series of the unit, indexed as MultiBars orders them (by time
            // frame, the primary bars first among those of one time frame).
            get { return Closes; }
        }

        /// <summary>
        /// Returns the default open.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray properties.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ISeriesCollection<IDataSeries> Opens
        {
            get { return AllBars != null ? AllBars.Opens : null; }
        }

        /// <summary>
        /// Returns the default open.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray properties.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IDataSeries Open
        {
            get { return MainBarsItem != null ? MainBarsItem.Open : null; }
        }

        /// <summary>
        /// Returns the default high.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISeriesCollection<IDataSeries> Highs
        {
            get { return AllBars != null ? AllBars.Highs : null; }
        }

        /// <summary>
        /// Returns the default high.
        /// If you have multiple timeframes and instruments then use the BarsArray object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public IDataSeries High
        {
            get { return MainBarsItem != null ? MainBarsItem.High : null; }
        }

        /// <summary>
        /// Returns the default low.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISeriesCollection<IDataSeries> Lows
        {
            get { return AllBars != null ? AllBars.Lows : null; }
        }

        /// <summary>
        /// Returns the default low.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IDataSeries Low
        {
            get { return MainBarsItem != null ? MainBarsItem.Low : null; }
        }

        /// <summary>
        /// Returns the default close.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISeriesCollection<IDataSeries> Closes
        {
            get { return AllBars != null ? AllBars.Closes : null; }
        }

        /// <summary>
        /// Returns the default close.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public IDataSeries Close
        {
            get { return MainBarsItem != null ? MainBarsItem.Close : null; }
        }

        /// <summary>
        /// Returns the default median.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISeriesCollection<IDataSeries> Medians
        {
            get { return AllBars != null ? AllBars.Medians : null; }
        }

        /// <summary>
        /// Returns the default median.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray types.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IDataSeries Median
        {
            get { return MainBarsItem != null ? MainBarsItem.Median : null; }
        }

        /// <summary>
        /// Returns the default typical.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISeriesCollection<IDataSeries> Typicals
        {
            get { return AllBars != null ? AllBars.Typicals : null; }
        }

        /// <summary>
        /// Returns the default typical.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public IDataSeries Typical
        {
            get { return MainBarsItem != null ? MainBarsItem.Typical : null; }
        }

        /// <summary>
        /// Returns the default weighted.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISeriesCollection<IDataSeries> Weighteds
        {
            get { return AllBars != null ? AllBars.Weighteds : null; }
        }

        /// <summary>
        /// Returns the default weighted.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public IDataSeries Weighted
        {
            get { return MainBarsItem != null ? MainBarsItem.Weighted : null; }
        }

        /// <summary>
        /// Returns the default volume.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ISeriesCollection<IDataSeries> Volumes
        {
            get { return AllBars != null ? AllBars.Volumes : null; }
        }

        /// <summary>
        /// Returns the default volume.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public IDataSeries Volume
        {
            get { return MainBarsItem != null ? MainBarsItem.Volume : null; }
        }

        /// <summary>
        /// Returns the default time.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ISeriesCollection<ITimeSeries> Times
        {
            get { return AllBars != null ? AllBars.Times : null; }
        }

        /// <summary>
        /// Returns the default time.
        /// If you have multiple timeframes and instruments then use the BarsSeries object.
        /// BarsSeries objects are available using the Bars and BarsArray property.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ITimeSeries Time
        {
            get { return MainBarsItem != null ? MainBarsItem.Time : null; }
        }


        /// <summary>
        /// Returns the data series that this indicator will be calculated on.
        /// If you don't use InSeries then use the Close methods instead.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataSeries InSeries
        {
            // Virtual so indicators can redirect the calculation input. Without one set, the input
            // is the primary bars' series of the chosen InputPriceType (close for Close or Custom).
            get { return _defaultDataSeries ?? (MainBarsItem != null ? GetInputSeries(MainBarsItem, InputPriceType) : null); }
            set { _defaultDataSeries = value; }
        }

        private static IDataSeries GetInputSeries(MultiBars.TFBars item, PriceType priceType)
        {
            switch (priceType)
            {
                case PriceType.Open: return item.Open;
                case PriceType.High: return item.High;
                case PriceType.Low: return item.Low;
                case PriceType.Volume: return item.Volume;
                case PriceType.Median: return item.Median;
                case PriceType.Typical: return item.Typical;
                case PriceType.Weighted: return item.Weighted;
                default: return item.InSeries;
            }
        }

        /// <summary>
        /// The item argument is not read. The result is always null, so nothing walks the parent
        /// tree here.
        /// </summary>
        private IApiDataCombine GetRootFromParentTree(IApiDataCombine item)
        {
            return default(IApiDataCombine);
        }





        /// <summary>
        /// Flag to determine if calculation should only be performed you want calculate up to the last (current) bar.
        /// </summary>
        [DescriptionLocalizedAttribute("Str_API_CalculateOnClosedBar_Description", typeof(ValbeZa.API.Properties.Resources))]
        [Browsable(true)]
        [XmlAttribute]
        [CategoryGeneral]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayNameLocalizedAttribute("Str_API_CalculateOnClosedBar_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        public virtual bool CalculateOnClosedBar
        {
            // Always reports true, and the setter discards the value, so a false set from the
            // property grid is not kept.
            get { return true; }
            set
            {
            }
        }





        /// <summary>
        /// Localized display name and description come from Resources. TimeFrameConverter turns the
        /// grid text into an ITimeFrame.
        /// </summary>
        [TypeConverter(typeof(TimeFrameConverter))]
        [CategoryGeneral]
        [Browsable(true)]
        [DisplayNameLocalizedAttribute("Str_API_CalculationUpdatesTimeFrame_DisplayName", typeof(Resources))]
        [DescriptionLocalizedAttribute("Str_API_CalculationUpdatesTimeFrame_Description", typeof(Resources))]
        public virtual ITimeFrame CalculationUpdatesTimeFrame
        {
            // Returns null and ignores assignments. SetCalculationUpdatesTimeFrame takes no action
            // either.
            get { return null; }

            set { }
        }

        private void SetCalculationUpdatesTimeFrame(ITimeFrame timeFrame)
        {
        }






        /// <summary>
        /// Gets or sets the bar count limit. If set to a non-positive number, the alogrithm dynamically allocates"necessary" memory (and this indicator).
        /// If a positive fixed number is set, the memory (this indicator) allocation is to that amount but unless you reset calculation time to match .
        /// Usually a number which is multiple of 64 should be used for better memory performance (.NET memory alogorithms).
        /// Non-positive values suit a "short memory" view where one is only interested in the "present" trend, otherwise assign
        /// a "long memory" count.
        /// </summary>
        [DescriptionLocalizedAttribute("Str_API_MaximumBarsCount_Description", typeof(ValbeZa.API.Properties.Resources))]
        [DisplayNameLocalizedAttribute("Str_API_MaximumBarsCount_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [XmlAttribute]
        [CategoryGeneral]
        public virtual int MaximumBarsCount
        {
            // Returns 0, which falls in the non-positive range the summary describes as dynamic
            // allocation. Assignments are discarded.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Gets the minimum number of bars of the supplying series (eg. Close[0]) required to calculate the indicator.
        /// If multiple series are used then we step into the highest number.
        /// For instance you have a Close and Volume series. Close/Volume require 12, therefore, Close will also be the series with
        /// the maximum number. In this case it means that Close[11], Close[12] are the first usable (valid) values, not 0.
        /// </summary>
        [CategoryGeneral]
        [DescriptionLocalizedAttribute("Str_API_RequiredBarsCount_Description", typeof(ValbeZa.API.Properties.Resources))]
        [DisplayNameLocalizedAttribute("Str_API_RequiredBarsCount_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [XmlAttribute]
        [Browsable(true)]
        public virtual int RequiredBarsCount
        {
            // Returns 0 and ignores assignments, so no warm-up bars are reserved by this base.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Unsupported.
        /// Set to false if neither Time or Close is used/required in the calulation under any debicumstance.
        /// This is to avoid an useless update due to market data changes.
        /// Default value is true.
        /// </summary>
        [XmlIgnore]
        [CategoryGeneral]
        [Browsable(false)]
        public bool PriceTypeSupported
        {
            // Always true; assignments are discarded, matching the documented default.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Gets or sets the primary instrument.
        /// Visibility of property can be changed by "Browsable" atttribute.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        [CategoryInput]
        [TypeConverter(typeof(InstrumentConverter))]
        [Editor(typeof(InstrumentTypeGuiEditor), typeof(UITypeEditor))]
        public virtual IInstrument Instrument
        {
            // The instrument of the main bars; assignments are ignored. TickSize is its tick size.
            get { return Bars != null ? Bars.Instrument : null; }
            set { }
        }

        /// <summary>
        /// Gets the m_Instruments of this MultiBars object.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISeriesCollection<IInstrument> Instruments
        {
            get { return AllBars != null ? AllBars.Instruments : null; }
        }

        /// <summary>
        /// Gets or sets the default time frame.
        /// </summary>
        [DescriptionLocalizedAttribute("Str_API_TimeFrame_Description", typeof(ValbeZa.API.Properties.Resources))]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayNameLocalizedAttribute("Str_API_TimeFrame_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [TypeConverter(typeof(TimeFrameConverter))]
        [CategoryInput]
        public virtual ITimeFrame TimeFrame
        {
            // The time frame of the main bars; assignments are discarded.
            get { return Bars != null ? Bars.TimeFrame : null; }
            set { }
        }

        /// <summary>
        /// Gets the array of TimeFrames. All used TimeFrames are stored in this array.
        /// WARNING: Do use the TimeFrames array on the bar processing methods(it could have many possible issues).
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ISeriesCollection<ITimeFrame> TimeFrames
        {
            get { return AllBars != null ? AllBars.TimeFrames : null; }
        }

        /// <summary>
        /// Returns the tick size of the first instrument.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public double TickSize
        {
            get
            {
                return Instrument != null ? Instrument.TickSize : 0;
            }
        }

        /// <summary>
        /// Returns false always.
        /// Property is used by TradeMgmt-Optimizations only.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsValmeTor
        {
            // Virtual; the base value is false, as the summary states.
            get { return false; }
        }

        /// <summary>
        /// Returns true for the first bar tick, otherwise false
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool FirstTickOfBar
        {
            // Always true, so code gated on a new bar runs on every call.
            get { return true; }
        }

        /// <summary>
        /// Returns true for the first caluclation that caluclates the new bar resp. new values.
        /// Some indicator have to know if they trigger a new value for the actual calculation or not.
        /// With this property this check is very simple .
        /// It works with Time and also with tick time periodicity!
        /// </summary>
        /// <remarks>
        /// Be careful if you are using the result of calculation units that uses not the same TimeFrame 
        /// or history mode like that one in this condition or indicator.
        /// For example: If the current history mode is intraday - working with hours time frame and you are 
        /// using the result of a calculation unit that is in history mode = tick with raw tick quotes time frame
        /// then you have to deal with FirstTickOfBarOneParentOnly which deals the first tick of bar of 
        /// just the parent instead of calculated values of all. Otherwise results will be not correct.
        /// Remember a condition or indicator with result seta are using the AnalyzerTimeFrame and AnalyzerHistoryPeriodicity.
        /// Calculation unit's TimeFrame and HistoryPeriodicity are only important for sub calculation units.
        /// </remarks>
        [XmlIgnore]
        [Browsable(false)]
        public bool FirstTickOfBarOneParentOnly
        {
            // Always true, regardless of parent history mode or time frame.
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Returns true for the first caluclation that caluclates the new bar resp. new values from point of view of the UpdateBarSeries parameter.
        /// Some indicator have to know if they trigger a new value for the actual calculation or not.
        /// With this property this check is very simple .
        /// It works with Time and also with tick time periodicity!
        /// </summary>
        /// <remarks>
        /// Be careful if you are using the result of calculation units that uses not the same TimeFrame 
        /// or history mode like that one in this condition or indicator.
        /// For example: If the current history mode is intraday - working with hours time frame and you are 
        /// using the result of a calculation unit that is in history mode = tick with raw tick quotes time frame
        /// then you have to deal with FirstTickOfBarOneParentOnly which deals the first tick of bar of 
        /// just the parent instead of calculated values of all. Otherwise results will be not correct.
        /// Remember a condition or indicator with result seta are using the AnalyzerTimeFrame and AnalyzerHistoryPeriodicity.
        /// Calculation unit's TimeFrame and HistoryPeriodicity are only important for sub calculation units.
        /// </remarks>
        public bool FirstTickOfBarMtf(int barsSeriesIndex)
        {
            // barsSeriesIndex is not read; the result is true for any index, including negatives.
            return true;
        }

        /// <summary>
        /// Returns true for the first caluclation that caluclates the new bar resp. new values from point of view of the UpdateBarSeries parameter.
        /// Some indicator have to know if they trigger a new value for the actual calculation or not.
        /// With this property this check is very simple .
        /// It works with Time and also with tick time periodicity!
        /// </summary>
        /// <remarks>
        /// Be careful if you are using the result of calculation units that uses not the same TimeFrame 
        /// or history mode like that one in this condition or indicator.
        /// For example: If the current history mode is intraday - working with hours time frame and you are 
        /// using the result of a calculation unit that is in history mode = tick with raw tick quotes time frame
        /// then you have to deal with FirstTickOfBarOneParentOnly which deals the first tick of bar of 
        /// just the parent instead of calculated values of all. Otherwise results will be not correct.
        /// Remember a condition or indicator with result seta are using the AnalyzerTimeFrame and AnalyzerHistoryPeriodicity.
        /// Calculation unit's TimeFrame and HistoryPeriodicity are only important for sub calculation units.
        /// Works only with barsSeriesIndex > 0.
        /// </remarks>
        public bool FirstTickOfBarMtf(int barsSeriesIndex, bool checkAllParents)
        {
            // Neither argument is read; the remark that only indexes above 0 work is not enforced
            // here.
            return true;
        }


        /// <summary>
        /// Returns true if the custom historical download is running.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsHistoricalMode
        {
            // Always true, so callers treat every run as the historical download.
            get { return true; }
        }


        /// <summary>
        /// Returns true if the custom historical download is running.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsHistoricalModeOneCurrentParentOnly
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Returns the parent base data object of this calculation unit.
        /// Parents define the context of the calculation unit on the platform. 
        /// For example, an indicator on the chart returns the chart as parent base data, a condition in the scans edtior returns the scans editor, etc...
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ApiDataCombineBase Parent
        {
            // Returns null, so an indicator asking for its chart or scan-editor context receives
            // no parent.
            get { return null; }
        }

        /// <summary>
        /// Gets a list of calculation unit types that are used in this calculation unit.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IEnumerable<Type> UsedCalculationUnits
        {
            // Returns null, not an empty sequence; a foreach over it throws
            // NullReferenceException.
            get { return null; }
        }

        /// <summary>
        /// Gets the "used bars series".
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IEnumerable<BarsSeriesInfo> UsedBarsSeries
        {
            // The bars series that OnBarsRequirements asked for through the Add overloads.
            get { return _usedBarsSeries ?? (_usedBarsSeries = new List<BarsSeriesInfo>()); }
        }

        /// <summary>
        /// Gets the "used bars series count".
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IEnumerable<BarsSeriesCountInfo> UsedBarsSeriesCount
        {
            // Returns null; check before enumerating.
            get { return null; }
        }

        /// <summary>
        /// Gets the flag that determines if this studyscriptbase needs the marketdepth instead of Level1 data for getting current market data.
        /// If True marketdepth is needed for price quotes.
        /// If False Level1 is needed for price quotes.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual bool IsNeedMarketDepth
        {
            // Virtual; the base reports true, which by the summary selects market depth instead of
            // Level1 for quotes.
            get { return true; }
        }

        /// <summary>
        /// Gets a flag indicating that this studyscriptbase is ready to be startup.
        /// True if the studyscriptbase is ready to be started, otherwise false.
        /// </summary>
        /// <remarks>
        /// This flag is important for situations where multiple calculution units are linked together, or for instance
        /// in a scan the instance is dependant for the later start up of references at application start up.
        /// Most of the time, it does not matter for you if you are not aware of the loading-mechanism how the studyscript is loaded!
        /// In a scan, setups or scripts, this property is only important to know about if you also want to make use of tree start (sub tree),
        /// established by the principle that Scan1 must first wait for Scan2, denoted in Things to know referenced scan-instances are started.
        /// Wait for sub tree means "InnerScans".
        /// </remarks>
        [XmlIgnore]
        [Browsable(false)]
        public override bool IsReady2StartUp
        {
            // Always true, so no linked unit waits on this one at start-up.
            get { return true; }
        }

        /// <summary>
        /// Gets the profit, stop and trailing stop distance for the given instrument and signaltype.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual double GetPriceTickDistance(SignalType type)
        {
            // The signal type is not read; the distance is 0 for profit, stop and trailing stop
            // alike.
            return 0;
        }



        /// <summary>
        /// Returns null; there is no trade information object in this base.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ISimpleTrade TradeInfo
        {
            get { return null; }
        }





        /// <summary>
        /// Reports true together with IsChildOfRoot, while Root returns null, so code that
        /// dereferences Root after checking IsRoot must handle null.
        /// </summary>
        protected override bool IsRoot
        {
            get { return true; }
        }

        protected override IApiBase Root
        {
            get { return null; }
        }




        /// <summary>
        /// Always null, consistent with GetRootFromParentTree.
        /// </summary>
        private IApiDataCombine FindRoot()
        {

            return default(IApiDataCombine);
        }




        #endregion

        #region NOT INTENDED FOR PUBLIC API






        /// <summary>
        /// True while the newest bar is processed.
        /// </summary>
        [Browsable(false)]
        public bool IsProcessingBarIndexLast
        {
            get { return IsBarsProcessingBarIndexLast(MainBarsItem); }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        [Browsable(false)]
        public bool IsDesignMode
        {
            get { return true; }
        }





        /// <summary>
        /// True while those bars process their newest bar.
        /// </summary>
        public bool IsBarsProcessingBarIndexLast(IMultiBarsItem bars)
        {
            var item = bars as MultiBars.TFBars;
            return item != null && item.Bars != null && item.ProcessingBarIndexInternal == GetLastProcessingBarIndex(item);
        }


        /// <summary>
        /// The index of the newest bar of those bars, the last one processed; -1 without bars.
        /// </summary>
        public int GetLastProcessingBarIndex(IMultiBarsItem bars)
        {
            return bars != null && bars.Bars != null ? bars.Bars.Count - 1 : -1;
        }


        /// <summary>
        /// Hook for derived units to register their bars series through the Add overloads. The base
        /// body is empty, so overriding without calling base loses nothing.
        /// </summary>
        protected virtual void OnBarsRequirements()
        {
        }

        /// <summary>
        /// Per-bar calculation hook. The base body is empty.
        /// </summary>
        protected virtual void OnCalculate()
        {
        }


        /// <summary>
        /// Invokes the Draw method allowing to force the drawing indicator.
        /// This method should be overridden to perform user drawing.
        /// If a new value becomes available on the input series this method will be called right before the bar is commited.
        /// This method does not include actual drawing, since a graphics object has to be provided.
        /// Drawing actually takes place in the overload with Graphics parameters.
        /// </summary>
        public virtual void OnPaint(Graphics graphics, Rectangle bounds, double min, double max, bool isPricePanel)
        {
        }

        /// <summary>
        /// Invokes the Draw method allowing to force the drawing indicator.
        /// This method should be overridden to perform user drawing.
        /// If a new value becomes available on the input series this method will be called right before the bar is commited.
        /// </summary>
        public virtual void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
        {
        }

        /// <summary>
        /// Level1 quote hook; empty in the base, so an override need not call it.
        /// </summary>
        protected virtual void OnLevel1(Level1Args e)
        {
        }

        /// <summary>
        /// Level2 (market depth) hook; empty in the base.
        /// </summary>
        protected virtual void OnLevel2(Level2Args e)
        {
        }



        /// <summary>
        /// Gets an array of indexes for all required Bars series.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ISeriesCollection<int> ProcessingBarIndexes
        {
            get
            {
                return AllBars != null ? AllBars.ProcessingBarIndexes : null;
            }
        }

        /// <summary>
        /// Gets the index of the primary bars that is current processing
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public int ProcessingBarIndex
        {
            get { return MainBarsItem != null ? MainBarsItem.ProcessingBarIndexInternal : 0; }
        }

        /// <summary>
        /// Gets the index of current processed bars series
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public int ProcessingBarSeriesIndex
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Keeps the series so that the unit knows every series it writes.
        /// </summary>
        internal void RegisterSeries(SeriesBase series)
        {
            RegisteredSeries.Add(series);
        }

        /// <summary>
        /// Gets the index of the desired bars instance within the ProcessingBarsArray
        /// </summary>
        public int GetProcessingBarIndex(IInstrument instrument, ITimeFrame tf)
        {
            // Both arguments are ignored; the index is 0 for any instrument and time frame.
            return 0;
        }

        /// <summary>
        /// Internal and hidden from both XML and the property grid. The getter reads _processBars;
        /// the setter discards the value.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        internal DateTime ProcessBars2
        {
            get
            {
                return _processBars;
            }
            set
            {
            }
        }

        /// <summary>
        /// Both arguments are ignored; every call reports a new bar.
        /// </summary>
        private bool IsNewBar(int scriptNiveauIndex, DateTime barTimeOfPrev)
        {

            return true;
        }

        /// <summary>
        /// Returns default(DateTime), not either argument, so it is not a max of d1 and d2 here.
        /// </summary>
        private static DateTime GetLaterDate(DateTime d1, DateTime d2)
        {
            return default(DateTime);
        }

        /// <returns>True it the Update-Method has really updated Bars and Script. Otherwise false.</returns>
        public bool UpdateIfNeed()
        {
            // Reports whether any bar was left to calculate.
            int before = _lastProcessedBarIndex;
            Update(false);
            return _lastProcessedBarIndex != before;
        }

        private bool IsUpdateNeeded()
        {
            return true;
        }

        private void DisposeSeries()
        {
        }

        private bool CanUpdate()
        {
            return true;
        }

        private bool IsMultiBarsReady(MultiBars multiBars)
        {
            return true;
        }

        /// <summary>
        /// The time of the primary bar being processed.
        /// </summary>
        private DateTime GetProcessingBarsTime()
        {
            MultiBars.TFBars item = MainBarsItem;
            return item != null && item.Bars != null ? item.Bars.GetTime(item.ProcessingBarIndexInternal) : default(DateTime);
        }

        /// <summary>
        /// The other bars series (instruments, time frames) process their bar at or before the primary bar's time, so
        /// Closes[1][0] is the second series' close at the time of Close[0]; -1 before their first bar.
        /// </summary>
        private void SetOtherBarsIndexes(MultiBars.TFBars main)
        {
            DateTime time = GetProcessingBarsTime();
            foreach (MultiBars.TFBars other in AllBars)
            {
                if (other != main && other.Bars != null)
                    other.ProcessingBarIndexInternal = other.Bars.GetBarIndex(time);
            }
        }

        private bool CheckUpdate(bool getResult)
        {

            return true;
        }

        private bool IsBarsUpdated(Bars bars, bool dyn)
        {

            return true;
        }

        private DateTime GetBarTime(Bars bars, Bar bar)
        {

            return default(DateTime);
        }

        private DateTime GetBoundaryTime(Bars bars, DatafeedHistoryPeriodicity periodicity, DateTime boundaryBarDate)
        {

            return default(DateTime);
        }

        private DateTime GetOverriddenBoundaryTime(Bars bars, DateTime boundaryBarTime, DateTime overrideResult)
        {

            return default(DateTime);
        }

        /// <summary>
        /// The three Combine helpers return default(DateTime) for any pair of inputs, so floor,
        /// ceiling and plain variants give the same result.
        /// </summary>
        private static DateTime CombineDateAndTime(DateTime boundaryBarDate, DateTime boundaryBarTime)
        {
            return default(DateTime);
        }

        private static DateTime CombineDateAndTimeFloor(DateTime boundaryBarDate, DateTime boundaryBarTime)
        {
            return default(DateTime);
        }

        private static DateTime CombineDateAndTimeCeiling(DateTime boundaryBarDate, DateTime boundaryBarTime)
        {
            return default(DateTime);
        }

        private DateTime GetBoundaryTimeInRange(Bars bars, DateTime boundaryBarTimeMin, DateTime boundaryBarTimeMax)
        {

            return default(DateTime);
        }

        private DateTime GetBoundaryTimeInReverseRange(Bars bars, DateTime boundaryBarTimeMax, DateTime boundaryBarTimeMin)
        {

            return default(DateTime);
        }

        private ITimePeriod GetTimePeriod(Bars bars)
        {

            return default(ITimePeriod);
        }

        private bool HasMultiBarsChanged(MultiBars multiBars)
        {

            return true;
        }

        private bool IsDataAvailable()
        {

            return true;
        }

        /// <summary>
        /// Reports success for any count, including zero or negative values.
        /// </summary>
        private bool EnsureCapacity(DataSeriesWrapper wrapper, int count)
        {

            return true;
        }




        /// <summary>
        /// Public entry points for recalculation: calculates every bar not yet calculated, up to
        /// the newest bar for a root unit, or up to the bar its root is processing for a child.
        /// With force the calculation starts again from the first bar, its cached inner units' too; OnStart runs before the first bar.
        /// </summary>
        public void Update()
        {
            Update(false);
        }

        public void Update(bool force)
        {
            MultiBars.TFBars item = MainBarsItem;
            if (item == null || item.Bars == null || _isUpdating)
                return;
            if (!_isSetUpDone)
                SetUp();
            if (force)
                SetMultiBars(_multiBars, false);
            int current = item.ProcessingBarIndexInternal;
            int last = IsChildOfRoot ? current : item.Bars.Count - 1;
            _isUpdating = true;
            try
            {
                // A calculation that starts at the first bar starts the unit first (OnStart).
                if (_lastProcessedBarIndex < 0 && last >= 0)
                    OnStart();
                for (int index = _lastProcessedBarIndex + 1; index <= last; index++)
                {
                    item.ProcessingBarIndexInternal = index;
                    SetOtherBarsIndexes(item);
                    OnCalculate();
                    _lastProcessedBarIndex = index;
                }
            }
            finally
            {
                _isUpdating = false;
                if (IsChildOfRoot)
                    item.ProcessingBarIndexInternal = current;
            }
        }



        private void DoneInitializeSeries()
        {
        }






        /// <summary>
        /// Reports true for any input, including null. GetCondition lookups by input therefore do
        /// not tell series apart.
        /// </summary>
        internal bool EqualsInput(IDataSeries input)
        {
            return true;
        }

        private bool IsOwnTFBars(MultiBars.TFBars tfBars)
        {
            return true;
        }

        private void ResetState()
        {
        }


        #endregion

        #region NOT INTENDED FOR PUBLIC API






        /// <summary>
        /// Always true. Note that CreateLevel1QuoteCache returns null, so the lazy cache would
        /// yield null.
        /// </summary>
        private bool IsLevel1QuoteCacheEnabled()
        {
            return true;
        }


        private Level1QuoteCache CreateLevel1QuoteCache()
        {
            return default(Level1QuoteCache);
        }




        #endregion

        #region WORK IN PROGRESS

        /// <summary>
        /// Collects the bars series the unit asks for in OnBarsRequirements (UsedBarsSeries), for the host to load.
        /// </summary>
        public virtual void SetUpRequirements()
        {
            _usedBarsSeries = new List<BarsSeriesInfo>();
            OnBarsRequirements();
        }


        /// <summary>
        /// Returns default of the result type; ValidateCalculationConditionsCore is not consulted
        /// here.
        /// </summary>
        public DataCombinerCalculationConditionsValidationResult ValidateCalculationConditions()
        {
            return default(DataCombinerCalculationConditionsValidationResult);
        }

        protected virtual DataCombinerCalculationConditionsValidationResult ValidateCalculationConditionsCore()
        {
            return default(DataCombinerCalculationConditionsValidationResult);
        }
        #endregion

        #region Obsolete



        /// <summary>
        /// Both overloads return 0.
        /// </summary>
        protected virtual int GetRequiredBarsCount(IInstrument instrument, ITimeFrame timeFrame)
        {
            return 0;
        }

        protected virtual int GetRequiredBarsCount()
        {
            return 0;
        }


        /// <summary>
        /// Sets the unit up once: the licence check (which throws while the unit is not licensed),
        /// ApiBase's set-up, then OnInit, where the unit adds its outputs.
        /// </summary>
        public override void SetUp()
        {
            if (_isSetUpDone)
                return;
            CheckLicense();
            _isSetUpDone = true;
            base.SetUp();
            OnInit();
        }

        private void InitializeSeries()
        {
        }

        private void InitializeInnerCalculationUnits()
        {
        }

        internal void InitializeChild(ApiDataCombineBase item)
        {
            item._root = _root ?? this;
            item.SetMultiBars(_multiBars, true);
            item.SetUp();
        }

        public virtual void MarketData(Level1Args args)
        {
            OnLevel1(args);
        }

        public void MarketDepthData(Level2Args args)
        {
        }

        #endregion

        #region PropertiesEditor


        /// <summary>
        /// The output value of that property name; null when there is none.
        /// </summary>
        public OutputValueDescriptor GetOutputValueInformation(string propertyName)
        {
            return GetOutputValuesInformation(false).FirstOrDefault(d => d.Property.Name == propertyName);
        }

        public OutputValueDescriptor[] GetOutputValuesInformation()
        {
            // Equivalent to asking for all outputs, not only series.
            return GetOutputValuesInformation(false);
        }

        /// <summary>
        /// The output values that the user type itself declares: its public series properties (an indicator's
        /// outputs), and unless only series are asked for, its hidden number and bool properties.
        /// </summary>
        public OutputValueDescriptor[] GetOutputValuesInformation(bool onlySeries)
        {
            var descriptors = new List<OutputValueDescriptor>();
            foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                var type = property.PropertyType;
                var isOwn = property.DeclaringType.Assembly != typeof(ApiDataCombineBase).Assembly;
                var isSerie = isOwn && typeof(ISeries<double>).IsAssignableFrom(type);
                var isValue = !onlySeries && isOwn
                    && (type == typeof(double) || type == typeof(float) || type == typeof(int) || type == typeof(long) || type == typeof(bool))
                    && property.GetCustomAttributes(typeof(BrowsableAttribute), true).OfType<BrowsableAttribute>().Any(a => !a.Browsable);
                if (isSerie || isValue)
                    descriptors.Add(new OutputValueDescriptor(property, GetPropertyDisplayName(property), GetPropertyDescription(property), isSerie, isSerie || type == typeof(double) || type == typeof(float)));
            }
            return descriptors.ToArray();
        }

        private string GetPropertyDisplayName(PropertyInfo property)
        {
            var attribute = property.GetCustomAttributes(typeof(DisplayNameAttribute), true).OfType<DisplayNameAttribute>().FirstOrDefault();
            return attribute != null && !string.IsNullOrEmpty(attribute.DisplayName) ? attribute.DisplayName : property.Name;
        }

        private string GetPropertyDescription(PropertyInfo property)
        {
            var attribute = property.GetCustomAttributes(typeof(DescriptionAttribute), true).OfType<DescriptionAttribute>().FirstOrDefault();
            return attribute != null ? attribute.Description : string.Empty;
        }





        private bool IsOutputProperty(PropertyInfo property)
        {
            return true;
        }

        /// <summary>
        /// Gets a flag indicating whether the passed property is considered an output
        /// as series.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        protected internal static bool IsOutputPropertyAsSerie(PropertyInfo property)
        {
            return true;
        }

        protected internal bool IsOutputPropertyAsConditionalValue(PropertyInfo property)
        {
            return true;
        }

        /// <summary>
        /// Gets a flag indicating whether the passed property is considered float point
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        protected internal static bool IsPropertyFloatPoint(PropertyInfo property)
        {
            return true;
        }



        /// <summary>
        /// Reports the change as handled for every argument.
        /// </summary>
        protected override bool OnPropertiesEditorPropertyChanged(PropertyValueChangedEventArgs args)
        {
            return true;
        }

        private bool HandlePropertyChanged(PropertyValueChangedEventArgs args)
        {

            return true;
        }

        #endregion

        #region Building Blocks - Helper Method


        /// <summary>
        /// Creates the indicator of that name (the program's or the user build's); null for a name
        /// the API manager doesn't list.
        /// </summary>
        public IIndicator CreateIndicator(string name)
        {
            return ApiManager?.CreateIndicator(name);
        }

        public IIndicator CreateIndicator(string name, IEnumerable<ParamSetup> parameters)
        {
            var indicator = CreateIndicator(name);
            if (indicator is IndicatorBase controller && parameters != null)
                ApplyParameters(controller, parameters);
            return indicator;
        }

        /// <summary>
        /// Sets each named property of the indicator to its value, converted to the property's type.
        /// </summary>
        private static void ApplyParameters(IndicatorBase controller, IEnumerable<ParamSetup> parameters)
        {
            foreach (var parameter in parameters)
            {
                var property = controller.GetType().GetProperty(parameter.Name);
                if (property == null || !property.CanWrite)
                    throw new ArgumentException("Unknown parameter " + parameter.Name + " of " + controller.GetType().Name);
                var value = parameter.Value == null || property.PropertyType.IsInstanceOfType(parameter.Value)
                    ? parameter.Value
                    : Convert.ChangeType(parameter.Value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
                property.SetValue(controller, value, null);
            }
        }

        /// <summary>
        /// Creates instance for specified calculation unit and sets up the "default" parameters first
        /// and then pass the responsibility for the rest of the setup to the caller with the
        /// help of the "parametersSetup" delegate.
        /// If the "parametersSetup" is not null it is executed and only afterwards the instance is initialized.
        /// </summary>
        /// <returns></returns>
        public T CreateCombiner<T>() where T : ApiDataCombineBase, new()
        {
            return CreateCombiner<T>(null);
        }

        /// <summary>
        /// Creates instance for specified calculation unit and sets up the "default" parameters first
        /// and then pass the responsibility for the rest of the setup to the caller with the
        /// help of the "parametersSetup" delegate.
        /// If the "parametersSetup" is not null it is executed and only afterwards the instance is initialized.
        /// </summary>
        /// <param name="parametersSetup">The parameters setup.</param>
        /// <returns></returns>
        public T CreateCombiner<T>(Action<T> parametersSetup) where T : ApiDataCombineBase, new()
        {
            var unit = new T();
            unit.InSeries = InSeries;
            parametersSetup?.Invoke(unit);
            InitializeChild(unit);
            return unit;
        }

        /// <summary>
        /// Obsolete wrapper kept for older scripts; the same as GetCondition&lt;T&gt;.
        /// </summary>
        [Obsolete("Use 'T GetCondition<T>()' instead. This method used for backward compatibility.", false)]
        public T GetScan<T>() where T : ScanBase
        {
            return GetCondition<T>();
        }



        /// <summary>
        /// Gets calculation unit of specified type.
        /// This method assume that the calculation unit has been already added and the input series is the same.
        /// In case the same calculation unit is added more than once but the input series is different
        /// you may expect incorrect results. Returned value can also be "null".
        /// </summary>
        public T GetCondition<T>() where T : ScanBase
        {
            return GetCondition<T>(InSeries);
        }

        [Obsolete("Use 'T GetCondition<T>(IDataSeries input)' instead. This method used for backward compatibility.", false)]
        public T GetScan<T>(IDataSeries input) where T : ScanBase
        {
            return GetCondition<T>(input);
        }


        /// <summary>
        /// Gets calculation unit of specified type.
        /// Returned value can also be "null".
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input">The input</param>
        /// <returns></returns>
        public T GetCondition<T>(IDataSeries input) where T : ScanBase
        {
            var condition = CachedCalculationUnits.GetCachedCondition(typeof(T).Name, input) as T;
            if (condition == null)
            {
                condition = Activator.CreateInstance<T>();
                InitializeCondition(condition, input);
            }
            condition.Update();
            return condition;
        }

        [Obsolete("Use 'ScanBase GetCondition(string conditionName)' instead. This method used for backward compatibility.", false)]
        public ScanBase GetScan(String scanName)
        {
            return GetCondition(scanName);
        }

        /// <summary>
        /// Gets calculation unit of specified name.
        /// Returned value can also be "null".
        /// </summary>
        public ScanBase GetCondition(String conditionName)
        {
            return GetCondition(conditionName, InSeries);
        }

        [Obsolete("Use 'ScanBase GetCondition(string conditionName, IDataSeries input)' instead. This method used for backward compatibility.", false)]
        public ScanBase GetScan(string scanName, IDataSeries input)
        {
            return GetCondition(scanName, input);
        }

        /// <summary>
        /// Gets calculation unit of specified name.
        /// Returned value can also be "null".
        /// </summary>
        public ScanBase GetCondition(string conditionName, IDataSeries input)
        {
            var condition = CachedCalculationUnits.GetCachedCondition(conditionName, input);
            if (condition == null)
            {
                condition = ApiManager?.CreateScan(conditionName) as ScanBase;
                if (condition == null)
                    return null;
                InitializeCondition(condition, input);
            }
            condition.Update();
            return condition;
        }

        [Obsolete("Use 'ScanBase GetCondition(Type conditionType)' instead. This method used for backward compatibility.", false)]
        public ScanBase GetScan(Type scanType)
        {
            return GetCondition(scanType);
        }

        /// <summary>
        /// Gets calculation unit of specified name.
        /// Returned value can also be "null".
        /// </summary>
        public ScanBase GetCondition(Type conditionType)
        {
            if (conditionType == null || !typeof(ScanBase).IsAssignableFrom(conditionType))
                return null;
            var condition = CachedCalculationUnits.GetCachedCondition(conditionType.Name, InSeries);
            if (condition == null)
            {
                condition = (ScanBase)Activator.CreateInstance(conditionType);
                InitializeCondition(condition, InSeries);
            }
            condition.Update();
            return condition;
        }

        /// <summary>
        /// Sets the condition up over this unit's bars and the input, and caches it.
        /// </summary>
        private void InitializeCondition(ScanBase condition, IDataSeries useInput)
        {
            condition.InSeries = useInput;
            InitializeChild(condition);
            CachedCalculationUnits.AddCondition2Cache(condition);
        }

        public T GetScriptedCondition<T>() where T : ScriptedConditionBase
        {
            return GetScriptedCondition<T>(InSeries);
        }

        public T GetScriptedCondition<T>(IDataSeries input) where T : ScriptedConditionBase
        {
            var condition = CachedCalculationUnits.GetCachedScriptedCondition(typeof(T).Name, input) as T;
            if (condition == null)
            {
                condition = Activator.CreateInstance<T>();
                InitializeScriptedCondition(condition, input);
            }
            condition.Update();
            return condition;
        }

        public virtual ScriptedConditionBase GetScriptedCondition(string scName)
        {
            return GetScriptedCondition(scName, InSeries);
        }

        /// <summary>
        /// The scripted condition of that name (the user build's), set up over the input; null for a
        /// name the API manager doesn't list.
        /// </summary>
        public virtual ScriptedConditionBase GetScriptedCondition(string scName, IDataSeries input)
        {
            var condition = CachedCalculationUnits.GetCachedScriptedCondition(scName, input);
            if (condition == null)
            {
                condition = ApiManager?.CreateScriptedCondition(scName) as ScriptedConditionBase;
                if (condition == null)
                    return null;
                InitializeScriptedCondition(condition, input);
            }
            condition.Update();
            return condition;
        }

        private void InitializeScriptedCondition(ScriptedConditionBase condition, IDataSeries useInput)
        {
            condition.InSeries = useInput;
            InitializeChild(condition);
            CachedCalculationUnits.AddScriptedCondition2Cache(condition);
        }

        #region threading






        /// <summary>
        /// Neither overload queues anything; the action or delegate is not run.
        /// </summary>
        public void BeginInvoke(Action action)
        {
        }

        public void BeginInvoke(Delegate method, params object[] parameters)
        {
        }









        /// <summary>
        /// Reports true without touching _invocationList.
        /// </summary>
        private bool ProcessInvocationList()
        {
            return true;
        }



        #endregion






        #endregion

        #region Building Blocks - Helper Method

        #region Crossing

        /// <summary>
        /// A crossing from the previous value to the current one: above when it was at or below lowerRef and is
        /// above higherRef now; below when it was at or above higherRef and is below lowerRef now (one level: both
        /// the same).
        /// </summary>
        private static bool IsCrossAbove(double curr, double prev, double lowerRef, double higherRef)
        {
            return prev <= lowerRef && curr > higherRef;
        }

        private static bool IsCrossBelow(double curr, double prev, double lowerRef, double higherRef)
        {
            return prev >= higherRef && curr < lowerRef;
        }

        /// <summary>
        /// True when the series crossed the reference (series or value) on one of the last lookBackPeriod bars
        /// (at least the last one).
        /// </summary>
        private static bool HasCrossed(IDataSeries serie, IDataSeries refSerie, int lookBackPeriod, CrossAboveBelowType type)
        {
            if (serie == null || refSerie == null)
                return false;
            for (int barsAgo = 0; barsAgo < Math.Max(1, lookBackPeriod); barsAgo++)
            {
                // Against a series: its value a bar before for the previous value, its current one for the current.
                double curr = serie[barsAgo], prev = serie[barsAgo + 1], currRef = refSerie[barsAgo], prevRef = refSerie[barsAgo + 1];
                if (type == CrossAboveBelowType.CrossAbove ? IsCrossAbove(curr, prev, prevRef, currRef) : IsCrossBelow(curr, prev, currRef, prevRef))
                    return true;
            }
            return false;
        }

        private static bool HasCrossed(IDataSeries serie, double refValue, int lookBackPeriod, CrossAboveBelowType type)
        {
            if (serie == null)
                return false;
            for (int barsAgo = 0; barsAgo < Math.Max(1, lookBackPeriod); barsAgo++)
            {
                double curr = serie[barsAgo], prev = serie[barsAgo + 1];
                if (type == CrossAboveBelowType.CrossAbove ? IsCrossAbove(curr, prev, refValue, refValue) : IsCrossBelow(curr, prev, refValue, refValue))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if an up-crossing was occured at the last bar
        /// </summary>
        /// <param name="serie1"></param>
        /// <param name="serie2"></param>
        /// <param name="lookBackPeriod"></param>
        /// <returns></returns>
        public bool CrossAbove(IDataSeries serie1, IDataSeries serie2, int lookBackPeriod)
        {
            return HasCrossed(serie1, serie2, lookBackPeriod, CrossAboveBelowType.CrossAbove);
        }

        /// <summary>
        /// Returns true if an up-crossing was occured at the last bar.
        /// </summary>
        /// <param name="serie"></param>
        /// <param name="value"></param>
        /// <param name="lookBackPeriod"></param>
        /// <returns></returns>
        public bool CrossAbove(IDataSeries serie, double value, int lookBackPeriod)
        {
            return HasCrossed(serie, value, lookBackPeriod, CrossAboveBelowType.CrossAbove);
        }

        /// <summary>
        /// Returns true if an up-crossing was occured at the last bar.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="serie"></param>
        /// <param name="lookBackPeriod"></param>
        /// <returns></returns>
        public bool CrossAbove(double value, IDataSeries serie, int lookBackPeriod)
        {
            // The value crosses above the series when the series crosses below it.
            return HasCrossed(serie, value, lookBackPeriod, CrossAboveBelowType.CrossBelow);
        }

        /// <summary>
        /// Returns true if a down-crossing was occured at the last bar
        /// </summary>
        /// <param name="serie1"></param>
        /// <param name="serie2"></param>
        /// <param name="lookBackPeriod"></param>
        /// <returns></returns>
        public bool CrossBelow(IDataSeries serie1, IDataSeries serie2, int lookBackPeriod)
        {
            return HasCrossed(serie1, serie2, lookBackPeriod, CrossAboveBelowType.CrossBelow);
        }

        /// <summary>
        /// Returns true if an down-crossing was occured at the last bar.
        /// </summary>
        /// <param name="serie"></param>
        /// <param name="value"></param>
        /// <param name="lookBackPeriod"></param>
        /// <returns></returns>
        public bool CrossBelow(IDataSeries serie, double value, int lookBackPeriod)
        {
            return HasCrossed(serie, value, lookBackPeriod, CrossAboveBelowType.CrossBelow);
        }

        /// <summary>
        /// Returns true if a down-crossing was occured at the last bar.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="serie"></param>
        /// <param name="lookBackPeriod"></param>
        /// <returns></returns>
        public bool CrossBelow(double value, IDataSeries serie, int lookBackPeriod)
        {
            return HasCrossed(serie, value, lookBackPeriod, CrossAboveBelowType.CrossAbove);
        }

        #endregion

        #region Time and Date

        #endregion

        #region Bar Series

        /// <summary>
        /// Asks for each of the bars series; false when one of them can't be asked for.
        /// </summary>
        public bool Add(IEnumerable<BarsSeriesInfo> barSeries)
        {
            return barSeries != null && barSeries.Aggregate(true, (added, info) => AddBarsSeries(info) && added);
        }


        /// <summary>
        /// Obsolete; the time frame of that periodicity and bar size.
        /// </summary>
        [Obsolete("Use Add(ITimeFrame tf) instead.")]
        public bool Add(DatafeedHistoryPeriodicity periodicity, int barSize)
        {
            return Add(new ValbeZa.Plugins.TimeFrame(periodicity, barSize));
        }

        /// <summary>
        /// Registers this script to request instrument time frame data and subscribe to market events raised by this instrument time frame connection. 
        /// Bar close and other events are raised by respective indicator methods.
        /// </summary>
        /// <param name="tf"></param>
        /// <returns></returns>
        public bool Add(ITimeFrame tf)
        {
            return AddTimeFrame(tf, 0);
        }

        /// <summary>
        /// Asks for the bars of another instrument in the unit's time frame.
        /// </summary>
        public bool Add(IInstrument instrument)
        {
            return Add(instrument, TimeFrame);
        }

        /// <summary>
        /// Registers this script to request instrument time frame data and subscribe to market events raised by this instrument time frame connection. 
        /// Bar close and other events are raised by respective indicator methods.
        /// </summary>
        /// <param name="periodicity">Bars periodicity</param>
        /// <param name="periodicityValue">Periodicity multiplication factor</param>
        /// <returns></returns>
        public bool Add(DatafeedHistoryPeriodicity periodicity, int periodicityValue, int barsCount)
        {
            return Add(new ValbeZa.Plugins.TimeFrame(periodicity, periodicityValue), barsCount);
        }

        public bool Add(ITimeFrame timeFrame, int barsCount)
        {
            return AddTimeFrame(timeFrame, barsCount);
        }

        private bool AddTimeFrame(ITimeFrame tf, int barsCount)
        {
            return AddBarsSeries(new BarsSeriesInfo(Instrument, tf));
        }

        /// <summary>
        /// Registers a subscription to receive custom time frames that you may have defined for the platform.
        /// </summary>
        /// <param name="symbol">Symbol of the instrument that the custom time frame was created from</param>
        /// <returns></returns>
        public bool Add(string symbol)
        {
            return Add(symbol, TimeFrame);
        }

        /// <summary>
        /// Registers this studyscript to request instrument tiem frame data and subscribe to market events raised by this instrument/time frame connection. 
        /// Bar close and other events are raised by respective studyscript methods.
        /// </summary>
        /// <param name="instrument"></param>
        /// <param name="periodicity"></param>
        /// <param name="barSize"></param>
        /// <returns></returns>
        [Obsolete("For NT-Import-Reasons: Use Add(IInstrument instrument, ITimeFrame tf) instead.")]
        public bool Add(IInstrument instrument, DatafeedHistoryPeriodicity periodicity, int barSize)
        {
            return Add(instrument, new ValbeZa.Plugins.TimeFrame(periodicity, barSize));
        }

        /// <summary>
        /// Registers a subscription to receive custom time frames that you may have defined for the platform.
        /// </summary>
        /// <param name="symbol">Symbol of the instrument that the custom time frame was created from</param>
        /// <param name="periodicity">m_Periodicity of the custom time frame</param>
        /// <param name="barSize">Periodicity factor.</param>
        [Obsolete("For NT-Import-Reasons: Use Add(IInstrument instrument, ITimeFrame tf) instead.")]
        public bool Add(string symbol, DatafeedHistoryPeriodicity periodicity, int barSize)
        {
            return Add(symbol, new ValbeZa.Plugins.TimeFrame(periodicity, barSize));
        }

        /// <summary>
        /// Registers this studyscript to request instrument time frame data and subscribe to market events raised by this instrument/time frame connection. 
        /// Bar close and other events are raised by respective studyscript methods.
        /// </summary>
        public bool Add(IInstrument instrument, ITimeFrame tf)
        {
            return instrument != null && AddBarsSeries(new BarsSeriesInfo(instrument, tf));
        }

        /// <summary>
        /// Registers a subscription to receive custom time frames that you may have defined for the platform.
        /// </summary>
        /// <param name="symbol">Symbol of the instrument that the custom time frame was created from</param>
        /// <param name="tf">The time frame</param>
        public bool Add(string symbol, ITimeFrame tf)
        {
            var instruments = Core != null && Core.InstrumentManager != null ? Core.InstrumentManager.Instruments : null;
            var instrument = instruments != null ? instruments.FirstOrDefault(i => i.Symbol == symbol) : null;
            return instrument != null && Add(instrument, tf);
        }

        /// <summary>
        /// Keeps the bars series among those the host loads for the unit (UsedBarsSeries), once; false without a
        /// time frame. Without an instrument the series is of the unit's own instrument.
        /// </summary>
        private bool AddBarsSeries(BarsSeriesInfo info)
        {
            if (info == null || info.TimeFrame == null)
                return false;
            var used = (List<BarsSeriesInfo>)UsedBarsSeries;
            if (!used.Contains(info))
                used.Add(info);
            return true;
        }

        #endregion

        #region Conditions

        [Obsolete("Use 'bool AddConditions(IEnumerable<Type> conditionsTypes)' instead. This method used for backward compatibility.", false)]
        public bool AddScans(IEnumerable<Type> scanTypes)
        {
            // Obsolete compatibility overload; returns true.
            return true;
        }

        public bool AddConditions(IEnumerable<Type> conditionsTypes)
        {
            // Reports success for any sequence of types, including non-condition types.
            return true;
        }


        [Obsolete("Use 'bool AddCondition(Type conditionType)' instead. This method used for backward compatibility.", false)]
        public bool AddScan(Type scanType)
        {
            return true;
        }

        /// <summary>
        /// Allows to get sub scan objects (indicators, other scans)
        /// </summary>
        /// <param name="conditionType"></param>
        /// <returns></returns>
        public bool AddCondition(Type conditionType)
        {
            // Always true for any type, including null.
            return true;
        }


        public bool AddUsedCalculationUnit<T>() where T : ApiDataCombineBase
        {
            // Both overloads report success; _usedCalculationUnits is not changed.
            return true;
        }

        public bool AddUsedCalculationUnit(Type calculationUnitType)
        {
            return true;
        }


        /// <summary>
        /// Allows to get sub scan objects (indicators, other scans)
        /// </summary>
        /// <param name="scan"></param>
        /// <returns></returns>
        [Obsolete("Use 'bool AddCondition(string condition)' instead. This method used for backward compatibility.", false)]
        public bool AddScan(string scan)
        {
            return true;
        }


        /// <summary>
        /// Allows to get sub scan objects (indicators, other scans)
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool AddCondition(string condition)
        {

            // Always true for any condition name.
            return true;
        }

        #endregion

        #region Automated Trading

        /// <summary>
        /// Retrieves last bid/ask market data values for current instrument
        /// </summary>
        /// <returns></returns>
        public Level1Quote GetLastQuote()
        {
            return GetLastQuote(Instrument);
        }

        /// <summary>
        /// The realtime manager's last quote of the instrument; null without one.
        /// </summary>
        public Level1Quote GetLastQuote(IInstrument instrument)
        {
            return instrument != null && Core != null && Core.RealtimeManager != null ? Core.RealtimeManager.GetLastQuote(instrument) : null;
        }

        /// <summary>
        /// The quote is not stored; GetLastQuote still returns the default afterwards.
        /// </summary>
        public void SetLastQuote(Level1Quote quote)
        {
        }
        #endregion

        #region MarketData Directory

        #region Level1 market data


        public double GetCurrentAsk()
        {
            // The current-quote getters read the last quote of the instrument; 0 without one.
            var quote = GetCurrentLevel1Quote();
            return quote != null ? quote.AskPrice : default(double);
        }

        public int GetCurrentAskVolume()
        {
            var quote = GetCurrentLevel1Quote();
            return quote != null ? quote.AskSize : default(int);
        }

        public double GetCurrentBid()
        {
            var quote = GetCurrentLevel1Quote();
            return quote != null ? quote.BidPrice : default(double);
        }

        public int GetCurrentBidVolume()
        {
            var quote = GetCurrentLevel1Quote();
            return quote != null ? quote.BidSize : default(int);
        }

        public double GetCurrentSpread()
        {
            var quote = GetCurrentLevel1Quote();
            return quote != null ? quote.AskPrice - quote.BidPrice : default(double);
        }

        public double GetCurrentPrice()
        {
            var quote = GetCurrentLevel1Quote();
            return quote != null ? quote.LastPrice : default(double);
        }

        public long GetCurrentPriceVolume()
        {
            var quote = GetCurrentLevel1Quote();
            // The size traded at the current (last) price.
            return quote != null ? quote.VolumeLast : default(long);
        }

        /// <summary>
        /// Gets the current Level1 market data.
        /// </summary>
        /// <returns>null if no current market data present.</returns>
        public Level1Quote GetCurrentLevel1Quote()
        {
            return GetLastQuote();
        }

        #endregion

        #endregion

        #region IDataSeries series mathematic operations

        /// <summary>
        /// The median of the series' last period values.
        /// </summary>
        public double GetMedian(IDataSeries series, int period)
        {
            if (series == null || period < 1)
                return default(double);
            var values = Enumerable.Range(0, period).Select(barsAgo => series[barsAgo]).OrderBy(v => v).ToList();
            return period % 2 == 1 ? values[period / 2] : (values[period / 2 - 1] + values[period / 2]) / 2;
        }

        /// <summary>
        /// The change of the series a bar from startBarsAgo to endBarsAgo; 0 when both are one bar.
        /// </summary>
        public double Slope(IDataSeries series, int startBarsAgo, int endBarsAgo)
        {
            if (series == null || startBarsAgo == endBarsAgo)
                return default(double);
            return (series[endBarsAgo] - series[startBarsAgo]) / (startBarsAgo - endBarsAgo);
        }

        #endregion

        #region Events

        /// <summary>
        /// Allows to trigger a "custom" event from within a scan.
        /// This event is primarily used by the scanner, but can be also be used from within a script.
        /// </summary>
        /// <param name="customEvent"></param>
        /// <param name="state"></param>
        public void TriggerCustomEvent(CustomEvent customEvent, object state)
        {
            customEvent(state);
        }

        /// <summary>
        /// Allows to trigger a "custom" event from within a scan.
        /// This event is primarily used by the scanner, but can be also be used from within a script.
        /// </summary>
        /// <param name="customEvent"></param>
        /// <param name="state"></param>
        public void TriggerCustomEvent(CustomEvent customEvent, int barsIndex, object state)
        {
            customEvent(state);
        }

        #endregion

        #region Social Network Posts And Feeds (AT-696)

        /// <summary>
        /// Gets an information (name, id, etc...) about user social channels from which it is possible
        /// to browse network feed.
        /// This method do not checks if connection to a network is established and should be usually called
        /// after it.
        /// </summary>
        /// <param name="callback">The callback.</param>
        [Obsolete]
        public void GetSharingSourceForTY(Action<IEnumerable<ISocialChannel>, Exception> callback)
        {

        }

        [Obsolete]
        public void SharePostToTY(SocialNetworkPost post, ISocialChannel source)
        {
        }
        #endregion
        #region IsInstrumentInInstrumentsList

        /// <summary>
        /// Used if a condition is based on the trading of instruments.
        /// Remark 1: This method is not intended for the usage of a condition passed as a method parameter of type DataCombinerCondition.
        /// Remark 2: Note that returning "IsTradable = false" from the config-method only sets the output for the "Is Tradable" results filter and does not reject instruments from being traded (AT-9566).
        /// If you want to reject instruments from being traded, you have to use this method.
        /// </summary>
        /// <param name="instrumentList">IInstrumentsList contains the name and id of an instrument list</param>
        /// <returns>true if instrument can be traded (is inside the instrument list), false if not</returns>
        public bool IsInstrumentInInstrumentsList(IInstrumentsList instrumentList)
        {
            // Reports every instrument as tradable for any list, including null.
            return true;
        }

        /// <summary>
        /// Used if a condition is based on the trading of instruments.
        /// Remark 1: This method is not intended for the usage of a condition passed as a method parameter of type DataCombinerCondition.
        /// Remark 2: Note that returning "IsTradable = false" from the config-method only sets the output for the "Is Tradable" results filter and does not reject instruments from being traded (AT-9566).
        /// If you want to reject instruments from being traded, you have to use this method.
        /// </summary>
        /// <param name="instrumentListName">string contains the name of an instrument list</param>
        /// <returns>true if instrument can be traded (is inside the instrument list), false if not</returns>
        public bool IsInstrumentInInstrumentsList(string instrumentListName)
        {
            // Reports true for any list name, including empty.
            return true;
        }


        #endregion

        #region IsSeriesFalling, IsSeriesRising


        /// <summary>
        /// True when the series' value is below its value a bar before (over the last period bars: each value below
        /// the one before it).
        /// </summary>
        public bool IsSeriesFalling(IDataSeries series)
        {
            return IsSeriesFalling(series, 1);
        }

        public bool IsSeriesFalling(IDataSeries series, int period)
        {
            return IsSeriesMonotonic(series, period, (value, best) => value < best);
        }

        public bool IsSeriesRising(IDataSeries series)
        {
            return IsSeriesRising(series, 1);
        }

        public bool IsSeriesRising(IDataSeries series, int period)
        {
            return IsSeriesMonotonic(series, period, (value, best) => value > best);
        }


        #endregion

        #region GetSeriesHighestValue, GetSeriesLowestValue

        /// <summary>
        /// True when each of the last period values beats the value a bar before it; false for no series or period.
        /// </summary>
        private static bool IsSeriesMonotonic(IDataSeries series, int period, SeriesValueComparer comparer)
        {
            if (series == null || period < 1)
                return false;
            for (int barsAgo = 0; barsAgo < period; barsAgo++)
            {
                if (!comparer(series[barsAgo], series[barsAgo + 1]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// How many bars ago the series had its highest value of the last period bars (the latest of equal ones).
        /// </summary>
        public int GetSeriesHighestValue(IDataSeries series, int period)
        {
            return GetExtremumIndex(series, period, (value, best) => value > best);
        }

        public int GetSeriesLowestValue(IDataSeries series, int period)
        {
            return GetExtremumIndex(series, period, (value, best) => value < best);
        }

        private static int GetExtremumIndex(IDataSeries series, int period, SeriesValueComparer comparer)
        {
            int found = 0;
            for (int barsAgo = 1; series != null && barsAgo < period; barsAgo++)
            {
                if (comparer(series[barsAgo], series[found]))
                    found = barsAgo;
            }
            return found;
        }



        #endregion



        public override void Dispose()
        {
            if (_isDisposed)
                return;
            _isDisposed = true;
            DisposeInnerCalculationUnits();
            base.Dispose();
        }


        /// <summary>
        /// The units the script made for itself (its cached indicators) are disposed with it.
        /// </summary>
        private void DisposeInnerCalculationUnits()
        {
            (_cachedCalculationUnits as IDisposable)?.Dispose();
        }

        #endregion

        #region Clone

        /// <summary>
        /// Returns null, so callers of ICloneable.Clone get no copy.
        /// </summary>
        public override object Clone()
        {

            return default(object);
        }

        #endregion

        #region Inner Classes
        #region Nested Types
        /// <summary>
        /// Name and value pair applied to a created indicator through CreateIndicator(name,
        /// parameters).
        /// </summary>
        [Serializable]
        public class ParamSetup
        {
            private string _name;
            private object _value;

            /// <summary>
            /// Gets or sets the name of the parameter (from the ImplicitMetadata).
            /// </summary>
            /// <value>
            /// The name.
            /// </value>
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }


            /// <summary>
            /// Gets or sets the value.
            /// </summary>
            /// <value>
            /// The value.
            /// </value>
            public object Value
            {
                get { return _value; }
                set { _value = value; }
            }


            public ParamSetup() { }

            /// <summary>
            /// Initializes a new instance of the <see cref="ParamSetup"/> class.
            /// </summary>
            /// <param name="name">The name.</param>
            public ParamSetup(string name) { _name = name; }


            /// <summary>
            /// Initializes a new instance of the <see cref="ParamSetup"/> class.
            /// </summary>
            /// <param name="name">The name.</param>
            /// <param name="value">The value.</param>
            public ParamSetup(string name, object value) { _name = name; _value = value; }
        }
        #endregion
        #endregion
        /// <summary>
        /// Holds the time of the last quote and a count for the Level1 cache. The LastTime getter
        /// reads the field; the Count getter always returns 0. Both setters discard values.
        /// </summary>
        private sealed class Level1QuoteCacheState
        {
            private System.DateTime _lastTime;

            private int _count;

            internal DateTime LastTime
            {
                get { return _lastTime; }
                set { }
            }

            internal int Count
            {
                get { return 0; }
                set { }
            }

            public Level1QuoteCacheState()
            {
            }
        }

        /// <summary>
        /// Per-instance quote list plus its state. Created lazily through _level1QuoteCache. Both
        /// properties return null and ignore assignments.
        /// </summary>
        private sealed class Level1QuoteCache
        {
            private System.Collections.Generic.List<Level1Quote> _quotes;

            private ApiDataCombineBase.Level1QuoteCacheState _state;

            internal List<Level1Quote> Quotes
            {
                get { return null; }
                set { }
            }

            internal Level1QuoteCacheState State
            {
                get { return null; }
                set { }
            }

            public Level1QuoteCache()
            {
            }
        }
    }
}
