using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.API;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The indicator tracks 1-2-3 patterns for four trend sizes, 0 being the biggest and 3 the
    /// smallest. It exposes the results as data series for charts and the Condition Builder.
    /// </summary>
    [Description("1-2-3 Recognition V11.0")]
    public sealed class P123Pro : LicensedIndicatorBase
    {
        #region Variables

        private int _firstIndex = 0;

        private int _secondIndex = 1;

        // validation method for P2
        private P123ProValidationMethod _p2ValidationMethod;

        private double _p2Distance;

        private double _p3Distance;

        private double _p3BreakageDistance;

        private bool _isInitialized;

        // start point for calculation of the P123 Pro indicator
        private DateTime _p123ProStartDt;

        // define necesseray data series
        private P123Pro.P123ProNecessaryDataSeries _dataSeries4Return;

        private int _barCount;
        #endregion

        #region GUI Properties
        private PaintSettings GetPaintSettings()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// This field is public and backs P123CalculateOn, so any write to it bypasses the
        /// property.
        /// </summary>
        public P123ProCalculateOn _p123CalculateOn;

        /// <summary>
        /// This field is public and backs BreakOutCalculateOn.
        /// </summary>
        public P123ProCalculateOn _breakOutCalculateOn;

        private PaintSettings _paintSettings;

        /// <summary>
        /// This method will initialize additional variables for this indicator.
        /// </summary>
        public P123Pro()
        {
        }

        /// <summary>
        /// This method will initialize the indicator and is called before any other method during strategy execution.
        /// </summary>
        protected override void OnInit()
        {
        }

        /// <summary>
        /// This method is called on start of the strategy
        /// </summary>
        protected override void OnStart()
        {
        }

        /// <summary>
        /// Mandatory override to indicate to the license validator
        /// that this indicator is ready for release
        /// </summary>
        public override bool IsReleased()
        {
            return IsReleased(lv => lv.IsLicenseOnlineActivated);
        }

        /// <summary>
        /// This method will be called on cleanup.
        /// Use it to complete work or free managed resources.
        /// </summary>
        protected override void OnDispose()
        {
        }

        /// <summary>
        /// This method is called for each new value gathered from the data provider.
        /// </summary>
        protected override void OnCalculate()
        {
        }

        private bool _isCalculated;

        private void CalculateTrendSize(int trendSize, DateTime barTime)
        {
        }

        /// <summary>
        /// The arrays from here down hold per-trend-size state, with one slot for each of the four
        /// trend sizes.
        /// </summary>
        private double[] _levelPrices;

        private int[] _breakoutCounts;

        private int[] _pointIndices;

        private int[] _trendSizes;

        private bool[] _p3Flags;

        private double[] _distances;

        private Point[] _p1Points;

        private Point[] _p2Points;

        private Point[] _p3Points;

        private Point[] _priorP2Points;

        private Point[] _tempP3Points;

        private Point[] _validP3Points;

        private Point[] _lastPoints;

        private Point[] _counterSignalPoints;

        /// <summary>
        /// Each trend size keeps its own list of points, which holds the history of its pattern
        /// points.
        /// </summary>
        private List<Point>[] _pointLists;

        private bool[] _trendValidFlags;

        private bool[] _trendBrokenFlags;

        private void UpdateSeries()
        {
        }

        /// <summary>
        /// The method reports through its out parameters the bar and time of a breakout found
        /// between startTime and endTime, with prices chosen by calculateOn. The out values are
        /// assigned before any return, as C# requires.
        /// </summary>
        private bool FindBreakout(int trendSize, int bar, DateTime startTime, DateTime endTime, P123ProCalculateOn calculateOn, out DateTime breakoutTime, out int breakoutBar)
        {
            // DateTime.MinValue and bar 0 mark "no breakout time" until a breakout is found.
            breakoutTime = DateTime.MinValue;
            breakoutBar = 0;
            return true;
        }

        private double CalculateDistance(Point first, Point second, Point third, int trendSize)
        {
            return 0;
        }

        private int GetTrendSizeIndex(int trendSize)
        {
            return 0;
        }

        private int GetBarsBetween(Point first, Point second, int trendSize)
        {
            return 0;
        }

        private bool CheckP2(int trendSize)
        {
            return true;
        }

        private bool CheckP3(int trendSize)
        {
            return true;
        }

        private bool CheckP2Breakout(int trendSize)
        {
            return true;
        }

        private bool CheckCounterSignal(int trendSize)
        {
            return true;
        }

        private void SetSeriesValues(int trendSize)
        {
        }

        private void ResetTrend(int trendSize)
        {
        }

        private void SetTrendValid(int trendSize, bool isValid)
        {
        }

        /// <summary>
        /// Every single member holds its own bit, so any set of series can be ORed into one mask
        /// such as DataSeries4Return.
        /// </summary>
        [Flags]
        public enum P123ProNecessaryDataSeries 
        {
            /// <summary>
            /// Value [-1] corresponds to Downtrend
            /// Value [0] corresponds to Sideway
            /// Value [+1] corresponds to Uptrend
            /// </summary>
            TrendDirection      = 0x00000001,
            /// <summary>
            /// Value [1] corresponds to True or valid.
            /// Value [0] corresponds to False or invalid.
            /// </summary>
            IsTrendValid        = 0x00000002,
            /// <summary>
            /// The value defines the type of the point.
            /// Value [0] corresponds to P1.
            /// Value [2] corresponds to P2.
            /// Value [3] corresponds to P3.
            /// Value [5] corresponds to CS (Counter Trend Signal).
            /// </summary>
            LastPoint           = 0x00000004,
            /// <summary>
            /// The last known price corresponding to the last known point.
            /// </summary>
            LastPointPrice      = 0x00000008,
            /// <summary>
            /// The last known date and time corresponding to the last known point.
            /// </summary>
            LastPointDateTime   = 0x00000010,
            /// <summary>
            /// The last known P1 price.
            /// </summary>
            P1Price             = 0x00000020,
            /// <summary>
            /// The last known date and time corresponding to the last known P1 price.
            /// </summary>
            P1DateTime          = 0x00000040,
            /// <summary>
            /// The last known P2 price.
            /// </summary>
            P2Price             = 0x00000080,
            /// <summary>
            /// The last known date and time corresponding to the last known P2 price.
            /// </summary>
            P2DateTime          = 0x00000100,
            /// <summary>
            /// The prior P2 price.
            /// </summary>
            PriorP2Price        = 0x00000200,
            /// <summary>
            /// The date and time corresponding to the last known prior P2 price.
            /// </summary>
            PriorP2DateTime     = 0x00000400,
            /// <summary>
            /// The temporary P3 price.
            /// </summary>
            TempP3Price         = 0x00000800,
            /// <summary>
            /// The date and time corresponding to the last known Temporary P3 price.
            /// </summary>
            TempP3DateTime      = 0x00001000,
            /// <summary>
            /// The valid P3 price.
            /// </summary>
            ValidP3Price        = 0x00002000,
            /// <summary>
            /// The date and time corresponding to the last known valid P3 price.
            /// </summary>
            ValidP3DateTime     = 0x00004000,
            /// <summary>
            /// Value [1] corresponds to True or valid.
            /// Value [0] corresponds to False or invalid.
            /// The series is True on the first bar of a new trend.
            /// </summary>
            IsP21               = 0x00008000,
            /// <summary>
            /// The value defines if a break out of a P2 level has happened.
            /// </summary>
            P2Breakout          = 0x00010000,

            /* combined */
            LastPointExtInfo = 0x00002000 | 0x00010000, // ValidP3Price | P2Breakout
            /// <summary>
            /// Each combined value is the OR of two single bits, e.g. 0x00002000 | 0x00010000 =
            /// 0x00012000. A flag test against a combined value needs both bits, so it also matches
            /// a mask that only requests ValidP3Price and P2Breakout. A new single member must take
            /// a bit not used above.
            /// </summary>
            TrendAge = 0x00004000 | 0x00010000,         // ValidP3DateTime | P2Breakout
        };

        /// <summary>
        /// Only list for P123 points
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public List<Point> Points
        {
            get { return null; }
        }

        /// <summary>
        /// Value [-1] corresponds to Downtrend
        /// Value [0] corresponds to Sideway
        /// Value [+1] corresponds to Uptrend
        /// </summary>
        [XmlIgnore()]
        [Description("Trend Direction")]
        [Browsable(false)]
        public SByteSeries TrendDirection { get { return null; } }
        /// <summary>
        /// This field backs TrendDirection. Its values are -1 for down, 0 for sideways and +1 for
        /// up, so it fits in a signed byte.
        /// </summary>
        private SByteSeries _trendDirection;

        /// <summary>
        /// Value [1] corresponds to True or valid.
        /// Value [0] corresponds to False or invalid.
        /// </summary>
        [XmlIgnore()]
        [Description("Is Trend Valid")]
        [Browsable(false)]
        public BoolSeries IsTrendValid { get { return null; } }
        private BoolSeries _isTrendValid;

        /// <summary>
        /// The value defines the type of the point.
        /// Value [0] corresponds to P1.
        /// Value [2] corresponds to P2.
        /// Value [3] corresponds to P3.
        /// Value [5] corresponds to CS (Counter Trend Signal).
        /// </summary>
        [XmlIgnore()]
        [Description("Last Point")]
        [Browsable(false)]
        public ByteSeries LastPoint { get { return null; } }
        /// <summary>
        /// This field backs LastPoint. The codes 0, 2, 3 and 5 fit in a byte.
        /// </summary>
        private ByteSeries _lastPoint;

        /// <summary>
        /// The last known price corresponding to the last known point.
        /// </summary>
        [XmlIgnore()]
        [Description("Last Point Price")]
        [Browsable(false)]
        public DataSeries LastPointPrice { get { return null; } }
        private DataSeries _lastPointPrice;

        /// <summary>
        /// The last known date and time corresponding to the last known point.
        /// </summary>
        [XmlIgnore()]
        [Description("Last Point Date&Time")]
        [Browsable(false)]
        public DateTimeSeries LastPointDateTime { get { return null; } }
        private DateTimeSeries _lastPointDateTime;

        /// <summary>
        /// The last known P1 price.
        /// </summary>
        [XmlIgnore()]
        [Description("P1 Price")]
        [Browsable(false)]
        public DataSeries P1Price { get { return null; } }
        private DataSeries _p1Price;

        /// <summary>
        /// The last known date and time corresponding to the last known P1 price.
        /// </summary>
        [XmlIgnore()]
        [Description("P1 Date&Time")]
        [Browsable(false)]
        public DateTimeSeries P1DateTime { get { return null; } }
        private DateTimeSeries _p1DateTime;

        /// <summary>
        /// The last known P2 price.
        /// </summary>
        [XmlIgnore()]
        [Description("P2 Price")]
        [Browsable(false)]
        public DataSeries P2Price { get { return null; } }
        private DataSeries _p2Price;

        /// <summary>
        /// The last known date and time corresponding to the last known P2 price.
        /// </summary>
        [XmlIgnore()]
        [Description("P2 Date&Time")]
        [Browsable(false)]
        public DateTimeSeries P2DateTime { get { return null; } }
        private DateTimeSeries _p2DateTime;

        /// <summary>
        /// The prior P2 price.
        /// </summary>
        [XmlIgnore()]
        [Description("Prior P2 Price")]
        [Browsable(false)]
        public DataSeries PriorP2Price { get { return null; } }
        private DataSeries _priorP2Price;

        /// <summary>
        /// The date and time corresponding to the last known prior P2 price.
        /// </summary>
        [Browsable(false)]
        [Description("Prior P2 Date&Time")]
        [XmlIgnore()]
        public DateTimeSeries PriorP2DateTime { get { return null; } }
        private DateTimeSeries _priorP2DateTime;

        /// <summary>
        /// The temporary P3 price.
        /// </summary>
        [XmlIgnore()]
        [Description("Temp P3 Price")]
        [Browsable(false)]
        public DataSeries TempP3Price { get { return null; } }
        private DataSeries _tempP3Price;

        /// <summary>
        /// The date and time corresponding to the last known Temporary P3 price.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        [Description("Temp P3 Date&Time")]
        public DateTimeSeries TempP3DateTime { get { return null; } }
        private DateTimeSeries _tempP3DateTime;

        /// <summary>
        /// The valid P3 price.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        [Description("Valid P3 Price")]
        public DataSeries ValidP3Price { get { return null; } }
        private DataSeries _validP3Price;

        /// <summary>
        /// The date and time corresponding to the last known valid P3 price.
        /// </summary>
        [Description("Valid P3 Date&Time")]
        [XmlIgnore()]
        [Browsable(false)]
        public DateTimeSeries ValidP3DateTime { get { return null; } }
        private DateTimeSeries _validP3DateTime;

        /// <summary>
        /// Value [1] corresponds to True or valid.
        /// Value [0] corresponds to False or invalid.
        /// The series is True on the first bar of a new trend.
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        [Description("Is P21")]
        public BoolSeries IsP21 { get { return null; } }
        private BoolSeries _isP21;

        /// <summary>
        /// The value defines if a break out of a P2 level has happened.
        /// </summary>
        [Browsable(false)]
        [Description("P2Breakout")]
        [XmlIgnore()]
        public IntSeries P2Breakout { get { return null; } }
        private IntSeries _p2Breakout;

        /// <summary>
        /// This series carries the LastPointExtInfo output, which is requested with the combined
        /// ValidP3Price | P2Breakout mask.
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        [Description("Last Point Extended Informations")]
        public DataSeries LastPointExtInfo { get { return null; } }
        private DataSeries _lastPointExtInfo;

        /// <summary>
        /// This series carries the TrendAge output, which is requested with the combined
        /// ValidP3DateTime | P2Breakout mask.
        /// </summary>
        [Browsable(false)]
        [Description("TrendAge")]
        [XmlIgnore()]
        public IntSeries TrendAge { get { return null; } }
        private IntSeries _trendAge;

        #region Inputs
        /// <summary>
        /// Zeige 123 des großen Trends.
        /// </summary>
        [Description("Zeige 123 des großen Trends.")]
        [ParameterAttribute()]
        [Category("Display 123")]
        [DisplayName("0  großer Trend")]
        public Boolean ShowT0_123
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige 123 des mittleren Trends.
        /// </summary>
        [ParameterAttribute()]
        [Category("Display 123")]
        [Description("Zeige 123 des mittleren Trends.")]
        [DisplayName("1  mittlerer Trend")]
        public Boolean ShowT1_123
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige 123 des kleinen Trends.
        /// </summary>
        [Description("Zeige 123 des kleinen Trends.")]
        [Category("Display 123")]
        [ParameterAttribute()]
        [DisplayName("2  kleiner Trend")]
        public Boolean ShowT2_123
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige 123 des kleinsten Trends.
        /// </summary>
        [Description("Zeige 123 des kleinsten Trends.")]
        [Category("Display 123")]
        [ParameterAttribute()]
        [DisplayName("3  kleinster Trend")]
        public Boolean ShowT3_123
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des großen Trends.
        /// </summary>
        [Description("Zeige Verbindungslinien des großen Trends.")]
        [Category("Display Lines")]
        [ParameterAttribute()]
        [DisplayName("0  großer Trend")]
        public Boolean ShowT0_Lines
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des mittleren Trends.
        /// </summary>
        [Category("Display Lines")]
        [Description("Zeige Verbindungslinien des mittleren Trends.")]
        [ParameterAttribute()]
        [DisplayName("1  mittlerer Trend")]
        public Boolean ShowT1_Lines
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des kleinen Trends.
        /// </summary>
        [Category("Display Lines")]
        [ParameterAttribute()]
        [Description("Zeige Verbindungslinien des kleinen Trends.")]
        [DisplayName("2  kleiner Trend")]
        public Boolean ShowT2_Lines
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des kleinsten Trends.
        /// </summary>
        [Description("Zeige Verbindungslinien des kleinsten Trends.")]
        [Category("Display Lines")]
        [ParameterAttribute()]
        [DisplayName("3  kleinster Trend")]
        public Boolean ShowT3_Lines
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des großen Trends.
        /// </summary>
        [Description("Zeige Verbindungslinien des großen Trends.")]
        [Category("Display P2-Breakout")]
        [ParameterAttribute()]
        [DisplayName("0  großer Trend")]
        public Boolean ShowT0_P2Breakout
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des mittleren Trends.
        /// </summary>
        [Category("Display P2-Breakout")]
        [ParameterAttribute()]
        [Description("Zeige Verbindungslinien des mittleren Trends.")]
        [DisplayName("1  mittlerer Trend")]
        public Boolean ShowT1_P2Breakout
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des kleinen Trends.
        /// </summary>
        [ParameterAttribute()]
        [Category("Display P2-Breakout")]
        [Description("Zeige Verbindungslinien des kleinen Trends.")]
        [DisplayName("2  kleiner Trend")]
        public Boolean ShowT2_P2Breakout
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinien des kleinsten Trends.
        /// </summary>
        [Description("Zeige Verbindungslinien des kleinsten Trends.")]
        [Category("Display P2-Breakout")]
        [ParameterAttribute()]
        [DisplayName("3  kleinster Trend")]
        public Boolean ShowT3_P2Breakout
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// TrendSize, 0=biggest trend, 3=smallest trend)
        /// For use in Condition Builder only.
        /// </summary>
        [InputParameterAttribute()]
        [ParameterAttribute()]
        [Description("TrendSize, 0=biggest trend, 3=smallest trend)\nFor use in Condition Builder only.")]
        [DisplayName("\t01. TrendSize")]
        public int TrendSize
        {
            // The valid range is 0 for the biggest trend to 3 for the smallest. The leading tab in
            // the display name sorts the numbered inputs ahead of other entries in an
            // alphabetically sorted property grid.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Signal the break of the latest P2, 0=at P2, >0 and <0 Signal before P2 breakage in percent
        /// For use in Condition Builder only.
        /// </summary>
        [Description("Signal the break of the latest P2, 0=at P2, >0 and <0 Signal before P2 breakage in percent\nFor use in Condition Builder only.")]
        [InputParameterAttribute()]
        [ParameterAttribute()]
        [DisplayName("\t02. BreakageP2")]
        public int BreakageP2
        {
            // A value of 0 signals exactly at P2. A positive or negative value signals that many
            // percent before the P2 level breaks.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Output Text of the P123 Indicator.
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [Description("Extended Information\nFor use in Chart AND Condition Builder.")]
        [InputParameterAttribute()]
        [DisplayName("\t03. Extended Information")]
        public P123ProInfo ExtInfo { get; set; }

        /// <summary>
        /// Method that is used to validate a new P2.
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [InputParameterAttribute()]
        [Description("Method that is used to validate a new P2.\nFor use in Chart AND Condition Builder.")]
        [DisplayName("\t04. P2 - Validation Method")]
        public P123ProValidationMethod P2ValidationMethod
        {
            get { return this._p2ValidationMethod; }
            set { }
        }

        
        /// <summary>
        /// Minimum distance for the new P2 based on the latest movement route multiplicated with this factor
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [InputParameterAttribute()]
        [Description("Minimum distance to the new P2 from the old one based on the latest movement route multiplicated with this factor\nFor use in Chart AND Condition Builder.")]
        [DisplayName("\t05. P2 - Distance")]
        public double P2Distance
        {
            // This is a factor, not a price. The minimum distance to the new P2 is the latest
            // movement route multiplied by it, so a route of 10 points with a factor of 0.5
            // requires 5 points.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Minimum distance for P3 based on the latest movement route multiplicated with this factor
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [InputParameterAttribute()]
        [Description("Minimum distance to P3 from latest P2 based on the latest movement route multiplicated with this factor\nFor use in Chart AND Condition Builder.")]
        [DisplayName("\t06. P3 - Distance")]
        public double P3Distance
        {
            // This is a factor applied to the latest movement route to give the minimum distance
            // from the latest P2 to P3.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Break a P3 Level on a possible counter trend
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [InputParameterAttribute()]
        [Description("Minimum distance from last P3 to generate a counter trend signal based on the latest movement route multiplicated with this factor\nFor use in Chart AND Condition Builder.")]
        [DisplayName("\t07. P3 - Breakage Distance")]
        public double P3BreakageDistance
        {
            // This is a factor applied to the latest movement route to give the distance beyond
            // the last P3 that produces a counter trend signal.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Break the trend (and start an reverse trend) on a counter trend signal
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [InputParameterAttribute()]
        [Description("Break the trend (and start an reverse trend) on a counter trend signal\nFor use in Chart AND Condition Builder.")]
        [DisplayName("\t08. BreakTheTrendByCS")]
        public bool BreakTheTrendByCS
        {
            // When set, a counter trend signal ends the current trend and starts the reverse
            // trend.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Type of bar calculation
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [InputParameterAttribute()]
        [ParameterAttribute()]
        [Description("P123 calculation: High/Low or Close")]
        [DisplayName("\t09. P123 Calculate On")]
        public P123ProCalculateOn P123CalculateOn
        {
            // This choice decides whether P1, P2 and P3 are taken from High/Low or from Close. It
            // is separate from BreakOutCalculateOn, so points and breakouts may use different
            // price sources.
            get { return this._p123CalculateOn; }
            set { }
        }

        /// <summary>
        /// Type of bar calculation
        /// For use in Chart AND Condition Builder.
        /// </summary>
        [ParameterAttribute()]
        [InputParameterAttribute()]
        [Description("Breakout Calculation: High/Low or Close")]
        [DisplayName("\t10. BreakOut Calculate On")]
        public P123ProCalculateOn BreakOutCalculateOn
        {
            // This choice decides whether a P2 breakout is detected on High/Low or on Close.
            get { return this._breakOutCalculateOn; }
            set { }
        }

        #endregion

        #region Additional Properties
        /// <summary>
        /// Start DateTime of the P123 Pro indicator.
        /// </summary>
        [Browsable(false)]
        public DateTime P123ProStartDt
        {
            get { return this._p123ProStartDt; }
            set { }
        }

        /// <summary>
        /// Necessary DataSeries which will be serialized on return to the valbeza platform.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public P123ProNecessaryDataSeries DataSeries4Return
        {
            get { return this._dataSeries4Return; }
            set { }
        }
        #endregion

        #region GUI Properties Trend Level 123
        /// <summary>
        /// Color cannot be written by XmlSerializer, so the Color property is marked XmlIgnore and
        /// this hidden string carries its value into saved settings. The same pairing is used by
        /// every ColorSerialize property below.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeTextColor0
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Farbe der 123.
        /// </summary>        
        [Description("Farbe der Beschriftung")]
        [DisplayName("01  Farbe der 123")]
        [Category("Visual0   grosser Trend")]
        [XmlIgnore()]
        public Color TextColor0
        {
            set { }
        }

        /// <summary>
        /// This is the string form of UpColor0 for XML persistence, because the Color property
        /// itself is XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeUpColor0
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Aufwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Aufwaertstrend")]
        [Category("Visual0   grosser Trend")]
        [DisplayName("02  Farbe UpTrend")]
        [XmlIgnore()]
        public Color UpColor0
        {
            set { }
        }

        /// <summary>
        /// This is the string form of DownColor0 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeDownColor0
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Abwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Abwaertstrend")]
        [Category("Visual0   grosser Trend")]
        [DisplayName("03  Farbe DownTrend")]
        [XmlIgnore()]
        public Color DownColor0
        {
            set { }
        }

        /// <summary>
        /// Zeige P3-Linien
        /// </summary>
        [Description("Zeige P3-Linien")]
        [Category("Visual0   grosser Trend")]
        [DisplayName("04  Zeige P3-Linien")]
        public Boolean ShowP3Lines0
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Linienstaerke
        /// </summary>
        [Description("Linienstaerke")]
        [Category("Visual0   grosser Trend")]
        [DisplayName("05  Linienstaerke")]
        public int Width0
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Linenart
        /// </summary>
        [Description("Linenart")]
        [Category("Visual0   grosser Trend")]
        [DisplayName("06  Linenart")]
        public DashStyle DashStyle0
        {
            set { }
        }

        /// <summary>
        /// Schriftgroesse
        /// </summary>
        [Description("Schriftgroesse")]
        [Category("Visual0   grosser Trend")]
        [DisplayName("07  Schriftgroesse")]
        public int FontSize0
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// This is the string form of TextColor1 for XML persistence, because the Color property is
        /// XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeTextColor1
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Farbe der 123.
        /// </summary>
        [Category("Visual1   mittlerer Trend")]
        [DisplayName("11  Farbe der 123")]
        [XmlIgnore()]
        [Description("Farbe der Beschriftung")]
        public Color TextColor1
        {
            set { }
        }

        /// <summary>
        /// This is the string form of UpColor1 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeUpColor1
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Aufwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Aufwaertstrend")]
        [Category("Visual1   mittlerer Trend")]
        [DisplayName("12  Farbe UpTrend")]
        [XmlIgnore()]
        public Color UpColor1
        {
            set { }
        }

        /// <summary>
        /// This is the string form of DownColor1 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeDownColor1
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Abwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Abwaertstrend")]
        [Category("Visual1   mittlerer Trend")]
        [XmlIgnore()]
        [DisplayName("13  Farbe DownTrend")]
        public Color DownColor1
        {
            set { }
        }

        /// <summary>
        /// Zeige P3-Linien
        /// </summary>
        [Description("Zeige P3-Linien")]
        [DisplayName("14  Zeige P3-Linien")]
        [Category("Visual1   mittlerer Trend")]
        public Boolean ShowP3Lines1
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Linienstaerke
        /// </summary>
        [Description("Linienstaerke")]
        [DisplayName("15  Linienstaerke")]
        [Category("Visual1   mittlerer Trend")]
        public int Width1
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Linenart
        /// </summary>
        [Description("Linenart")]
        [DisplayName("16  Linenart")]
        [Category("Visual1   mittlerer Trend")]
        public DashStyle DashStyle1
        {
            set { }
        }

        /// <summary>
        /// Schriftgroesse
        /// </summary>
        [Description("Schriftgroesse")]
        [DisplayName("17  Schriftgroesse")]
        [Category("Visual1   mittlerer Trend")]
        public int FontSize1
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// This is the string form of TextColor2 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeTextColor2
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Farbe der 123.
        /// </summary>    
        [XmlIgnore()]
        [Description("Farbe der Beschriftung")]
        [Category("Visual2   kleiner Trend")]
        [DisplayName("21  Farbe der 123")]
        public Color TextColor2
        {
            set { }
        }

        /// <summary>
        /// This is the string form of UpColor2 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeUpColor2
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Aufwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Aufwaertstrend")]
        [XmlIgnore()]
        [Category("Visual2   kleiner Trend")]
        [DisplayName("22  Farbe UpTrend")]
        public Color UpColor2
        {
            set { }
        }

        /// <summary>
        /// This is the string form of DownColor2 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeDownColor2
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Abwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Abwaertstrend")]
        [XmlIgnore()]
        [Category("Visual2   kleiner Trend")]
        [DisplayName("23  Farbe DownTrend")]
        public Color DownColor2
        {
            set { }
        }

        /// <summary>
        /// Zeige P3-Linien
        /// </summary>
        [Category("Visual2   kleiner Trend")]
        [Description("Zeige P3-Linien")]
        [DisplayName("24  Zeige P3-Linien")]
        public Boolean ShowP3Lines2
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Linienstaerke
        /// </summary>
        [Description("Linienstaerke")]
        [Category("Visual2   kleiner Trend")]
        [DisplayName("25  Linienstaerke")]
        public int Width2
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Linenart
        /// </summary>
        [Description("Linenart")]
        [DisplayName("26  Linenart")]
        [Category("Visual2   kleiner Trend")]
        public DashStyle DashStyle2
        {
            set { }
        }

        /// <summary>
        /// Schriftgroesse
        /// </summary>
        [Description("Schriftgroesse")]
        [DisplayName("27  Schriftgroesse")]
        [Category("Visual2   kleiner Trend")]
        public int FontSize2
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// This is the string form of TextColor3 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeTextColor3
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Farbe der 123.
        /// </summary>        
        [XmlIgnore()]
        [Description("Farbe der Beschriftung")]
        [Category("Visual3   kleinster Trend")]
        [DisplayName("31  Farbe der 123")]
        public Color TextColor3
        {
            set { }
        }

        /// <summary>
        /// This is the string form of UpColor3 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeUpColor3
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Aufwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Aufwaertstrend")]
        [XmlIgnore()]
        [Category("Visual3   kleinster Trend")]
        [DisplayName("32  Farbe UpTrend")]
        public Color UpColor3
        {
            set { }
        }

        /// <summary>
        /// This is the string form of DownColor3 for XML persistence.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeDownColor3
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Linienfarbe fuer Abwaertstrend.
        /// </summary>
        [Description("Linienfarbe fuer Abwaertstrend")]
        [Category("Visual3   kleinster Trend")]
        [DisplayName("33  Farbe DownTrend")]
        [XmlIgnore()]
        public Color DownColor3
        {
            set { }
        }

        /// <summary>
        /// Zeige P3-Linien
        /// </summary>
        [Description("Zeige P3-Linien")]
        [DisplayName("34  Zeige P3-Linien")]
        [Category("Visual3   kleinster Trend")]
        public Boolean ShowP3Lines3
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Linienstaerke
        /// </summary>
        [Description("Linienstaerke")]
        [Category("Visual3   kleinster Trend")]
        [DisplayName("35  Linienstaerke")]
        public int Width3
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Linenart
        /// </summary>
        [DisplayName("36  Linenart")]
        [Description("Linenart")]
        [Category("Visual3   kleinster Trend")]
        public DashStyle DashStyle3
        {
            set { }
        }

        /// <summary>
        /// Schriftgroesse
        /// </summary>
        [Description("Schriftgroesse")]
        [Category("Visual3   kleinster Trend")]
        [DisplayName("37  Schriftgroesse")]
        public int FontSize3
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Zeige Verbindungslinie zwischen einem alten P2 und einem neuen P1
        /// </summary>
        [Description("Zeige Verbindungslinie zwischen einem alten P2 und einem neuen P1")]
        [DisplayName("41  Zeige P2-P1 Linie")]
        [Category("Visual4   P2-P1 Linie")]
        public bool DrawP2P1Line
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// 'Constructor' gui color 
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeP2P1LineColor
        {
            // This is the string form of P2P1LineColor, kept because the Color property is
            // XmlIgnore.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Farbe der Verbindungslinie.
        /// </summary>
        [Description("Farbe der Verbindungslinie")]
        [DisplayName("42  Linienfarbe")]
        [XmlIgnore()]
        [Category("Visual4   P2-P1 Linie")]
        public Color P2P1LineColor
        {
            set { }
        }


        /// <summary>
        /// Show Arrows for P2-Breakout Levels
        /// </summary>
        [Description("Zeige Pfeile zur einfachen Erkennung von P2-Ausbruechen")]
        [DisplayName("51  Zeige Pfeile")]
        [Category("Visual5   P2-Breakout")]
        public bool ShowP2BreakoutArrows
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// 'Constructor' gui color 
        /// </summary>
        [DisplayName("52  Farbe UpTrend")]
        [Category("Visual5   P2-Breakout")]
        [XmlIgnore()]
        [Description("Farbe der Bars und Pfeile UpTrend")]
        public Color P2BreakoutColorUp
        {
            set { }
        }

        /// <summary>
        /// 'Constructor' gui color 
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeP2BreakoutColorUp
        {
            // This is the string form of P2BreakoutColorUp, kept because the Color property is
            // XmlIgnore.
            get { return null; }
            set { }
        }

        /// <summary>
        /// 'Constructor' gui color 
        /// </summary>
        [XmlIgnore()]
        [Description("Farbe der Bars und Pfeile UpTrend")]
        [DisplayName("53  Farbe DownTrend")]
        [Category("Visual5   P2-Breakout")]
        public Color P2BreakoutColorDown
        {
            set { }
        }

        /// <summary>
        /// 'Constructor' gui color 
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeP2BreakoutColorDown
        {
            // This is the string form of P2BreakoutColorDown, kept because the Color property is
            // XmlIgnore.
            get { return null; }
            set { }
        }
        #endregion

        /// <summary>
        /// Represents the class for used Points.
        /// </summary>
        public class Point
        {
            /// <summary>
            /// This variable defines the current used point of a trend. 
            /// </summary>
            public byte Pnt;

            /// <summary>
            /// This variable defines the current trend. 
            /// -1=decrease, 0=unknown, 1=increase
            /// </summary>
            public sbyte TrendDir;

            /// <summary>
            /// Stores the current date and time of the swing.
            /// </summary>
            public DateTime Dt;

            /// <summary>
            /// Stores the current price of the swing.
            /// </summary>
            public double Price;

            /// <summary>
            /// Stores the current text of the swing for chart plotting.
            /// </summary>
            public string Text;

            /// <summary>
            /// Defines if the trend has stared from new.
            /// </summary>
            public bool IsP21;

            /// <summary>
            /// Number of total occured P3 level for this trend.
            /// </summary>
            public int NumOfP3;

            /// <summary>
            /// Defines the current vlaid status of the trend segment.
            /// </summary>
            public bool IsTrendValid;

            /// <summary>
            /// This flag is set when a counter trend signal, rather than a regular breakout, ended
            /// the trend. It is relevant only when BreakTheTrendByCS is enabled.
            /// </summary>
            public bool IsTrendBrokenByCS;

            /// <summary>
            /// Constructor
            /// </summary>
            public Point()
            {
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public Point(byte pnt, int trendDir, DateTime dt, double price, string text, bool isP21, int numOfP3, bool isTrendValid, bool isTrendBrokenByCS)
            {
            }

            /// <summary>
            /// Resets values of the point object.
            /// </summary>
            public void ResetValues()
            {
            }
        }

        #region Overridden Methods
        /// <summary>
        /// This method will paint additional data for the indicator on the chart control.
        /// </summary>
        /// <param name="g">Graphics used to paint into the chart</param>
        /// <param name="r">Rectangle</param>
        public override void OnPaint(Graphics g, Rectangle r, double min, double max)
        {
        }
        #endregion

        /// <summary>
        /// This class caches the values read from the public display properties for painting. The
        /// arrays (Brushes, Fonts, Widths and the colour arrays) hold one entry per trend size.
        /// </summary>
        private sealed class PaintSettings
        {
            public bool Flag01;

            public bool Flag02;

            public bool Flag03;

            public bool Flag04;

            public bool Flag05;

            public bool Flag06;

            public bool Flag07;

            public bool Flag08;

            public bool Flag09;

            public bool Flag10;

            public bool Flag11;

            public bool Flag12;

            public bool Flag13;

            public bool Flag14;

            public bool Flag15;

            public bool Flag16;

            public int Size0;

            public int Size1;

            public int Size2;

            public int Size3;

            public System.Drawing.Color Color01;

            public System.Drawing.Color Color02;

            public System.Drawing.Color Color03;

            public System.Drawing.Color Color04;

            public System.Drawing.Color Color05;

            public System.Drawing.Color Color06;

            public System.Drawing.Color Color07;

            public System.Drawing.Color Color08;

            public System.Drawing.Color Color09;

            public System.Drawing.Color Color10;

            public System.Drawing.Color Color11;

            public System.Drawing.Color Color12;

            public bool Flag17;

            public System.Drawing.Color Color13;

            public bool Flag18;

            public System.Drawing.Color Color14;

            public System.Drawing.Color Color15;

            public System.Drawing.Drawing2D.DashStyle DashStyle0;

            public System.Drawing.Drawing2D.DashStyle DashStyle1;

            public System.Drawing.Drawing2D.DashStyle DashStyle2;

            public System.Drawing.Drawing2D.DashStyle DashStyle3;

            public int Width0;

            public int Width1;

            public int Width2;

            public int Width3;

            /// <summary>
            /// SolidBrush and Font are GDI+ objects that hold native handles. Whoever replaces
            /// these arrays must dispose the old entries.
            /// </summary>
            public System.Drawing.SolidBrush[] Brushes;

            public System.Drawing.Font[] Fonts;

            public System.Drawing.SizeF[] TextSizes;

            public double[] Offsets;

            /// <summary>
            /// One StringFormat instance is shared by all text drawing in a paint pass.
            /// </summary>
            public System.Drawing.StringFormat TextFormat;

            public System.Drawing.Drawing2D.DashStyle[] DashStyles;

            public int[] Widths;

            public System.Drawing.Color[] UpColors;

            public System.Drawing.Color[] DownColors;

            public P123ProInfo Info;

            public System.Drawing.Font[] SmallFonts;

            public System.Drawing.SizeF[] SmallTextSizes;

            public PaintSettings()
            {
            }
        }
    }
}
