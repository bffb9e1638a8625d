#region ValbeZa AddOn Reference
/*
 * Füge in den folgenden Zeilen eine Referenz auf eine andere ValbeZa
 * AddOn Assembly ein, falls benötigt. Waehle im Menu 'Projekt'/'Projekt AddOn Referenzen...'
 * 
 * Beispiel: 
 * using ValbeZa.UserCode;
 * using ValbeZa.Custom;
 */
#endregion
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

#endregion

namespace ValbeZa.Custom
{   [Description("The P123 indicator’s purpose is to automatically detect a 1,2,3 pattern.")]
    public sealed class P123 : LicensedIndicatorBase
	{   const sbyte MAX_TREND           = 4;
        //
        //                              type of necessary data series
        [Flags]
        public enum NecessaryDataSeries
        {   TrendDirection  = 1,
            /// <summary>
            /// Each value is a distinct power of two so members can be OR-ed into one mask; a new
            /// member must take the next free bit, 65536.
            /// </summary>
            IsTrendValid    = 2,
            LastPoint       = 4,
            LastPointPrice  = 8,
            LastPointDateTime = 16,
            P1Price         = 32,
            P1DateTime      = 64,
            P2Price         = 128,
            P2DateTime      = 256,
            PriorP2Price    = 512,
            PriorP2DateTime = 1024,
            TempP3Price     = 2048,
            TempP3DateTime  = 4096,
            ValidP3Price    = 8192,
            ValidP3DateTime = 16384,
            IsP21           =32768
        }
        //
        //      Point of P123
        public class Point
        {   public byte       Pnt;                //  1, 2, 3, TP3
            /// <summary>
            /// The sign carries the direction, and the comment gives magnitudes 0 to 3, so the
            /// stored range is -3 to 3.
            /// </summary>
            public sbyte      TrendDir;           //  0, 1, 2, 3 + or - for down, up
            public DateTime   Dt;                 //  data and time
            public double     Price;              //  high or low price
            public string     Text;               //  text for display
            /// <summary>
            /// Kept apart from Pnt so a P21 point can still carry its ordinary point number.
            /// </summary>
            public bool       IsP21;              //  true if P21
            //
            public                                      //
            Point()
            {
			}
			
            public                                      //
            Point( byte pnt, int trendDir, DateTime dt, double price, string text, bool isP21 )
            {   Pnt      = pnt;                         //  1, 2, 3, TP3
                // The cast to sbyte keeps only the low byte, so values outside -128 to 127 wrap;
                // the trend range -3 to 3 fits.
                TrendDir = (sbyte)trendDir;             //  0, 1, 2, 3 + or - for down, up
                Dt       = dt;                          //  data and time
                Price    = price;                       //  high or low price
                Text     = text;                        //  text for display
                IsP21    = isP21;
			}
		
            public void                                 //
            ResetValues()
            {   Pnt      = 0;                           //  1, 2, 3, TP3
                TrendDir = 0;                           //  0, 1, 2, 3 + or - for down, up
                // Price is reset to zero, so zero means no price and cannot stand for a real quote
                // in this state.
                Price    = 0.0;                          //  high or low price
                Text     = "";                          //  text for display
			}
		}
        //
        //      settings used for painting
        private sealed class PaintSettings
        {   public bool         ShowT0_123;
            public bool         ShowT1_123;
            public bool         ShowT2_123;
            public bool         ShowT3_123;
            public bool         ShowT0_Lines;
            public bool         ShowT1_Lines;
            public bool         ShowT2_Lines;
            public bool         ShowT3_Lines;
            public Color        TextColor0;
            public Color        UpColor0;
            public Color        DownColor0;
            public Color        TextColor1;
            public Color        UpColor1;
            public Color        DownColor1;
            public Color        TextColor2;
            public Color        UpColor2;
            public Color        DownColor2;
            public Color        TextColor3;
            public Color        UpColor3;
            public Color        DownColor3;
            public bool         DrawP2P1Line;
            public Color        P2P1LineColor;
            public DashStyle    DashStyle0;
            public DashStyle    DashStyle1;
            public DashStyle    DashStyle2;
            public DashStyle    DashStyle3;
            public int          Width0;
            public int          Width1;
            public int          Width2;
            public int          Width3;
            public SolidBrush[] TextBrushes;
            public Font[]       TextFonts;
            public SizeF[]      TextSizes;
            public double[]     LineWidths;
            public StringFormat TextFormat;
            public DashStyle[]  DashStyles;
            public int[]        Widths;
            public Color[]      TextColors;
            public Color[]      LineColors;
        }
        //
        #region Variables
        //
        //                                              //  return series
        NecessaryDataSeries                             //  binary flags indicating 
            m_DataSeries4Return     = 
                (NecessaryDataSeries)
                   (NecessaryDataSeries.TrendDirection  |
                    NecessaryDataSeries.IsTrendValid    | 
                    NecessaryDataSeries.LastPoint       | 
                    NecessaryDataSeries.LastPointPrice  |
                    NecessaryDataSeries.LastPointDateTime|
                    NecessaryDataSeries.P1Price         |
                    NecessaryDataSeries.P1DateTime      |
                    NecessaryDataSeries.P2Price         |
                    NecessaryDataSeries.P2DateTime      |
                    NecessaryDataSeries.PriorP2Price    |
                    NecessaryDataSeries.PriorP2DateTime |
                    NecessaryDataSeries.ValidP3Price    |
                    NecessaryDataSeries.ValidP3DateTime |
                    NecessaryDataSeries.IsP21  |
                    0);
        //
        int         m_SeriesCount         = 0;          //  temporary count...
        /// <summary>
        /// The Settings property returns this field as is, so it is null until assigned.
        /// </summary>
        PaintSettings m_PaintSettings;                  //  settings used for painting
        /// <summary>
        /// Starts false, so the output series count as not created until this is set.
        /// </summary>
        bool        m_bNecessaryDataSeries = false;     //  if necessary series created...
        //
        double[]    m_Barbounce             = new double[MAX_TREND];
        int[]       m_LastTrendPointIdx     = new int[MAX_TREND];
        int[]       m_PriorTrendPointIdx    = new int[MAX_TREND];
        bool[]      m_TrendBreakFlags       = new bool[MAX_TREND];
        double[]    m_TrendBreakPrices      = new double[MAX_TREND];
        /// <summary>
        /// These arrays start with null entries; each slot needs a Point assigned before its fields
        /// are read.
        /// </summary>
        Point[]     m_ActualPoints          = new Point[MAX_TREND];
        Point[]     m_LineStartPoints       = new Point[MAX_TREND];
        Point[]     m_LineEndPoints         = new Point[MAX_TREND];
        /// <summary>
        /// P1, P2, P3, TP3 and prior P2 each keep one current point per trend, separate from the
        /// full lists in m_Points and m_PointsByTrends.
        /// </summary>
        Point[]     m_P1Points              = new Point[MAX_TREND];
        Point[]     m_P2Points              = new Point[MAX_TREND];
        Point[]     m_P3Points              = new Point[MAX_TREND];
        Point[]     m_TP3Points             = new Point[MAX_TREND];
        Point[]     m_PriorP2Points         = new Point[MAX_TREND];
        /// <summary>
        /// Starts empty with zero capacity and grows as points are added.
        /// </summary>
        List<Point> m_Points                = new List<Point>(0);
        //                                              //  each item has P1P2P3Point
        List<Point>[] m_PointsByTrends      =
                      { new List<Point>(0),         //  points present in the biggest trend
                        new List<Point>(0),         //  points present in the 2th by size trend
                        new List<Point>(0),         //  points present in the 3th by size trend
                        new List<Point>(0) };       //  points present in the smallest trend
        /// <summary>
        /// One flag per trend, false for every trend until set.
        /// </summary>
        bool[]      m_IsLastPoint           = new bool[ MAX_TREND ];
        //
        SByteSeries     m_TrendDirectionSeries;     //  -3;-2;-1; 0; 1; 2; 3
        BoolSeries      m_IsTrendValidSeries;       //  true if trend is determined
        ByteSeries      m_LastPointSeries;          //  0; 1; 2; 3
        DataSeries      m_LastPointPriceSeries;     //  last point price
        DateTimeSeries  m_LastPointDateTimeSeries;  //  last point time
        DataSeries      m_P1PriceSeries;            //  down trend - low price
        DateTimeSeries  m_P1DateTimeSeries;         //  
        DataSeries      m_P2PriceSeries;            //  up trend - high price
        DateTimeSeries  m_P2DateTimeSeries;         //  P1 or P3 is valid after this
        DataSeries      m_PriorP2PriceSeries;       //
        DateTimeSeries  m_PriorP2DateTimeSeries;    //  after this R2 is hidden
        DataSeries      m_TempP3PriceSeries;        //  temporary P3
        DateTimeSeries  m_TempP3DateTimeSeries;     //
        DataSeries      m_ValidP3PriceSeries;       //
        DateTimeSeries  m_ValidP3DateTimeSeries;    //  P1 or P2 is valid after this
        /// <summary>
        /// Mirrors the IsP21 flag of Point as a per-bar output series.
        /// </summary>
        BoolSeries      m_IsP21Series;              //  true if P21
        //
        #endregion Variables
        //
        private PaintSettings Settings
        {   get { return m_PaintSettings; }
        }
        //

        #region DATA_SERIES
        //
        [Browsable(false), XmlIgnore]
        public List<Point> Points
        {   get { return m_Points; }
        }
        /// <summary>
        /// The output series are hidden and excluded from XML; they are read by trading conditions,
        /// not saved with the settings. Each returns null until its series field is assigned.
        /// </summary>
        [XmlIgnore, Browsable(false), Description("Trend Direction")]
        public SByteSeries TrendDirection
        {   get { return m_TrendDirectionSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Is Trend Valid")]
        public BoolSeries IsTrendValid
        {   get { return m_IsTrendValidSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Last Point")]
        public ByteSeries LastPoint
        {   get { return m_LastPointSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Last Point Price")]
        public DataSeries LastPointPrice
        {   get { return m_LastPointPriceSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Last Point Date&Time")]
        public DateTimeSeries LastPointDateTime
        {   get { return m_LastPointDateTimeSeries; }
        }
        [XmlIgnore, Browsable(false), Description("P1 Price")]
        public DataSeries P1Price
        {   get { return m_P1PriceSeries; }
        }
        [XmlIgnore, Browsable(false), Description("P1 Date&Time")]
        public DateTimeSeries P1DateTime
        {   get { return m_P1DateTimeSeries; }
        }
        [XmlIgnore, Browsable(false), Description("P2 Price")]
        public DataSeries P2Price
        {   get { return m_P2PriceSeries; }
        }
        [XmlIgnore, Browsable(false), Description("P2 Date&Time")]
        public DateTimeSeries P2DateTime
        {   get { return m_P2DateTimeSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Prior P2 Price")]
        public DataSeries PriorP2Price
        {   get { return m_PriorP2PriceSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Prior P2 Date&Time")]
        public DateTimeSeries PriorP2DateTime
        {   get { return m_PriorP2DateTimeSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Temp P3 Price")]
        public DataSeries TempP3Price
        {   get { return m_TempP3PriceSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Temp P3 Date&Time")]
        public DateTimeSeries TempP3DateTime
        {   get { return m_TempP3DateTimeSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Valid P3 Price")]
        public DataSeries ValidP3Price
        {   get { return m_ValidP3PriceSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Valid P3 Date&Time")]
        public DateTimeSeries ValidP3DateTime
        {   get { return m_ValidP3DateTimeSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Is P21")]
        public BoolSeries IsP21
        {   get { return m_IsP21Series; }
        }
        #endregion DATA_SERIES
        //
        #region DISPLAY_123
        //
        [Parameter]
        [Description("Zeige 123 des großen Trends.")]
        [Category("Display 123"), DisplayName("0  großer Trend")]
        public bool ShowT0_123 { get; set; }
        //
        [Parameter]
        [Description("Zeige 123 des mittleren Trends.")]
        [Category("Display 123"), DisplayName("1  mittlerer Trend")]
        public bool ShowT1_123 { get; set; }
        //
        [Parameter]
        [Description("Zeige 123 des kleinen Trends.")]
        [Category("Display 123"), DisplayName("2  kleiner Trend")]
        public bool ShowT2_123 { get; set; }
        //
        [Parameter]
        [Description("Zeige 123 des kleinsten Trends.")]
        [Category("Display 123"), DisplayName("3  kleinster Trend")]
        public bool ShowT3_123 { get; set; }
        //
        #endregion DISPLAY_123
        //
        #region DISPLAY_LINES
        //
        [Parameter]
        [Description("Zeige Verbindungslinien des großen Trends.")]
        [Category("Display Lines"), DisplayName("0  großer Trend")]
        public bool ShowT0_Lines { get; set; }
        //
        [Parameter]
        [Description("Zeige Verbindungslinien des mittleren Trends.")]
        [Category("Display Lines"), DisplayName("1  mittlerer Trend")]
        public bool ShowT1_Lines { get; set; }
        //
        [Parameter]
        [Description("Zeige Verbindungslinien des kleinen Trends.")]
        [Category("Display Lines"), DisplayName("2  kleiner Trend")]
        public bool ShowT2_Lines { get; set; }
        //
        [Parameter]
        [Description("Zeige Verbindungslinien des kleinsten Trends.")]
        [Category("Display Lines"), DisplayName("3  kleinster Trend")]
        public bool ShowT3_Lines { get; set; }
        //
        #endregion DISPLAY_LINES
        //
        #region INPUT_PARAMETER
        //      trend to be read out from the data series
        [Parameter]
        [InputParameter]
        [Description( "TrendSize, 0=biggest trend, 3=smallest trend)\n" +
                      "For use in Condition Escort only.")]
        [DisplayName( "\tTrendSize" )]
        public int TrendSize { get; set; }
        #endregion INPUT_PARAMETER
        //
        #region VISUAL
        //
        //      is property displayed or not
        [Browsable( false ), XmlIgnore]
        public NecessaryDataSeries DataSeries4Return
        {   get {
                    return m_DataSeries4Return;
                }
            // The setter ignores the value, so the returned mask always equals the field
            // initializer. TempP3Price and TempP3DateTime are not in that mask.
            set { }
        }
        //
        #region BITMAP_COLOR
        //
        [Browsable( false )]
        public string ColorSerializeTextColor0
        {   get { //return text color 0
                    // Color properties are XmlIgnore, so this string property carries the colour
                    // in HTML form when settings are saved, and its setter restores the Color on
                    // load.
                    return SerializableColor.ToString( TextColor0 );
                }
            set { 
                    TextColor0 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Farbe der Beschriftung" )]
        [Category( "Visual0   grosser Trend" ), DisplayName( "01  Farbe der 123" ), XmlIgnore]
        public Color TextColor0 { get; set; }                                       //  text color
        //
        [Browsable( false )]
        public string ColorSerializeUpColor0
        {   get { //return up color
                    // Same HTML round trip as the text colour, so the up colour survives saving.
                    return SerializableColor.ToString( UpColor0 );
                }
            set { 
                    UpColor0 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Aufwaertstrend" )]
        [Category( "Visual0   grosser Trend" ), DisplayName( "02  Farbe UpTrend" ), XmlIgnore]
        public Color UpColor0 { get; set; }                                         //  up trend color
        //
        [Browsable(false)]
        public string ColorSerializeDownColor0
        {   get { //return down color
                    // Same HTML round trip, so the down colour survives saving.
                    return SerializableColor.ToString( DownColor0 );
                }
            set { 
                    DownColor0 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Abwaertstrend" )]
        [Category( "Visual0   grosser Trend" ), DisplayName( "03  Farbe DownTrend" ), XmlIgnore]
        public Color DownColor0 { get; set; }                                       //  down trend color
        #endregion BITMAP_COLOR
        //
        [Description( "Linienstaerke" )]
        [Category( "Visual0   grosser Trend" ), DisplayName( "04  Linienstaerke" )]
        public int Width0 { get; set; }
        //
        [Description( "Linenart" )]
        [Category( "Visual0   grosser Trend" ), DisplayName( "05  Linenart" )]
        public DashStyle DashStyle0 { get; set; }
        #region BITMAP_COLOR
        //
        [Browsable(false)]
        public string ColorSerializeTextColor1
        {   get { //return text color 1
                    return SerializableColor.ToString( TextColor1 );
                }
            set { 
                    TextColor1 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Farbe der Beschriftung" )]
        [Category( "Visual1   mittlerer Trend" ), DisplayName( "11  Farbe der 123" ), XmlIgnore]
        public Color TextColor1 { get; set; }                                       //  text color
        //
        [Browsable( false )]
        public string ColorSerializeUpColor1
        {   get { //return up color
                    return SerializableColor.ToString( UpColor1 );
                }
            set { 
                    UpColor1 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Aufwaertstrend" )]
        [Category( "Visual1   mittlerer Trend" ), DisplayName( "12  Farbe UpTrend" ), XmlIgnore]
        public Color UpColor1 { get; set; }                                         //  up trend color
        //
        [Browsable( false )]
        public string ColorSerializeDownColor1
        {   get { //return down color
                    return SerializableColor.ToString( DownColor1 );
                }
            set { 
                    DownColor1 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Abwaertstrend" )]
        [Category( "Visual1   mittlerer Trend" ), DisplayName( "13  Farbe DownTrend" ), XmlIgnore]
        public Color DownColor1 { get; set; }                                       //  down trend color
        #endregion BITMAP_COLOR
        //
        [Description( "Linienstaerke" )]
        [Category( "Visual1   mittlerer Trend" ), DisplayName( "14  Linienstaerke" )]
        public int Width1 { get; set; }
        //
        [Description( "Linenart" )]
        [Category( "Visual1   mittlerer Trend" ), DisplayName( "15  Linenart" )]
        public DashStyle DashStyle1 { get; set; }
        #region BITMAP_COLOR
        //
        [Browsable( false )]
        public string ColorSerializeTextColor2
        {   get { //return text color 2
                    return SerializableColor.ToString( TextColor2 );
                }
            set { 
                    TextColor2 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Farbe der Beschriftung" )]
        [Category( "Visual2   kleiner Trend" ), DisplayName( "21  Farbe der 123" ), XmlIgnore]
        public Color TextColor2 { get; set; }                                       //  text color
        //
        [Browsable( false )]
        public string ColorSerializeUpColor2
        {   get { //return up color
                    return SerializableColor.ToString( UpColor2 );
                }
            set { 
                    UpColor2 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Aufwaertstrend" )]
        [Category( "Visual2   kleiner Trend" ), DisplayName( "22  Farbe UpTrend" ), XmlIgnore]
        public Color UpColor2 { get; set; }                                         //  up trend color
        //
        [Browsable( false )]
        public string ColorSerializeDownColor2
        {   get { //return down color
                    return SerializableColor.ToString( DownColor2 );
                }
            set { 
                    DownColor2 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Abwaertstrend" )]
        [Category( "Visual2   kleiner Trend" ), DisplayName( "23  Farbe DownTrend" ), XmlIgnore]
        public Color DownColor2 { get; set; }                                       //  down trend color
        #endregion BITMAP_COLOR
        //
        [Description( "Linienstaerke" )]
        [Category( "Visual2   kleiner Trend" ), DisplayName( "24  Linienstaerke" )]
        public int Width2 { get; set; }
        //
        [Description( "Linenart" )]
        [Category( "Visual2   kleiner Trend" ), DisplayName( "25  Linenart" )]
        public DashStyle DashStyle2 { get; set; }
        #region BITMAP_COLOR
        //
        [Browsable( false )]
        public string ColorSerializeTextColor3
        {   get { //return text color 3
                    return SerializableColor.ToString( TextColor3 );
                }
            set { 
                    TextColor3 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Farbe der Beschriftung" )]
        [Category( "Visual3   kleinster Trend" ), DisplayName( "31  Farbe der 123" ), XmlIgnore]
        public Color TextColor3 { get; set; }                                       //  text color
        //
        [Browsable( false )]
        public string ColorSerializeUpColor3
        {   get { //return up color
                    return SerializableColor.ToString( UpColor3 );
                }
            set { 
                    UpColor3 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Aufwaertstrend" )]
        [Category( "Visual3   kleinster Trend" ), DisplayName( "32  Farbe UpTrend" ), XmlIgnore]
        public Color UpColor3 { get; set; }                                         //  up trend color
        //
        [Browsable( false )]
        public string ColorSerializeDownColor3
        {   get { //return down color
                    return SerializableColor.ToString( DownColor3 );
                }
            set { 
                    DownColor3 = SerializableColor.FromString(value);
                }
        }
        //
        [Description( "Linienfarbe fuer Abwaertstrend" )]
        [Category( "Visual3   kleinster Trend" ), DisplayName( "33  Farbe DownTrend" ), XmlIgnore]
        public Color DownColor3 { get; set; }                                       //  down trend color
        #endregion BITMAP_COLOR
        //
        [Description( "Linienstaerke" )]
        [Category( "Visual3   kleinster Trend" ), DisplayName( "34  Linienstaerke" )]
        public int Width3 { get; set; }
        //
        [Description( "Linenart" )]
        [Category( "Visual3   kleinster Trend" ), DisplayName( "35  Linenart" )]
        public DashStyle DashStyle3 { get; set; }
        //
        #endregion VISUAL
        //
        #region VISUAL_P2P1_LINE
        //
        [Description("Zeige Verbindungslinie zwischen einem alten P2 und einem neuen P1")]
        [Category("Visual4   P2-P1 Linie"), DisplayName("41  Zeige P2-P1 Linie")]
        public bool DrawP2P1Line { get; set; }
        //
        [Browsable( false )]
        public string ColorSerializeP2P1LineColor
        {   get {
                    // P2P1LineColor is XmlIgnore, so this HTML string is the form in which the
                    // line colour is saved and restored.
                    return SerializableColor.ToString(P2P1LineColor);
                }
            set { 
                    P2P1LineColor = SerializableColor.FromString(value);
                }
        }
        //
        [Description("Farbe der Verbindungslinie")]
        [Category("Visual4   P2-P1 Linie"), DisplayName("42  Linienfarbe"), XmlIgnore]
        public Color P2P1LineColor { get; set; }
        //
        #endregion VISUAL_P2P1_LINE

        protected override void OnInit()
        {
            LicenseConfig(LicenseGuid, new Dictionary<string, LicenseKeyValidTill>() { { "License", new LicenseKeyValidTill(new DateTime(2021, 1, 20, 0, 0, 0), true) } }, new Func<ILicenseValidator, bool>(lv => lv.IsLicenseOnlineActivated));
        }

        protected override void OnStart()
        {
            LicenseConfig(LicenseGuid, (Dictionary<string, LicenseKeyValidTill>)null, new Func<ILicenseValidator, bool>(lv => lv.IsLicenseOnlineActivated));
        }

        public override bool IsReleased()
        {
            return IsReleased(lv => lv.IsLicenseOnlineActivated);
        }
        //
        #region FUNCTIONS
        //
        //                                                              //  is called only once
        protected override void OnDispose()
        {   base.OnDispose();
		}
        //
        protected override void OnCalculate()
        {   AddWatermark();//   License info
		}
        //
        //                                              //  check if trend is broken
        private void CheckIfTrendBreaks( int actualBarNumber, DateTime barDateTime )
        {   
		}
        //
        //                                              //  destroy all stored points
        private void ResetAllPoints()
        {
		}
        //
        //                                              //  get time of bar before of
        bool GetPriorDt(                                //  true if prior time is found
            int actualBarNumber, DateTime dt1, DateTime dt2, out DateTime dtPrior ) //  in:two cycle, out:prior time
        {   dtPrior = dt1;                              //  default is dt1
            // Both branches set the end flag, so the loop body runs at most once and only the bar
            // at actualBarNumber is examined.
            for (bool bEndSearch = false; !bEndSearch; ) //  loop through bars
            {   if (actualBarNumber >= 0 && actualBarNumber < Bars.Count && Bars.GetTime( actualBarNumber ) is DateTime dt && 
                    ( ( dt1 <= dt && dt <= dt2 ) || 
                      ( dt2 <= dt && dt <= dt1 ) ) )
                {   dtPrior = dt;
                    bEndSearch = true;                  //  get out of the loop
				}
				else {
                    bEndSearch = true;                  //  get out of the loop
				}
			}
            // Returns true only when a bar time inside the closed range between dt1 and dt2, in
            // either order, was found and differs from dt1. A match equal to dt1 still gives
            // false, because dtPrior then equals its default.
            return dtPrior != dt1;                      //  return prior time not same
		}
        //
        //                                          //  create and draw text bitmap
        private static SizeF   GetTextSize(         //  
            string txt, Font fnt, StringFormat stf )//  
        {   Bitmap   bmp  = new Bitmap(1, 1);       //  create bitmap for graphics
            // The one-pixel bitmap exists only to get a Graphics for measuring; nothing is drawn
            // on it.
            using( Graphics gpc = Graphics.FromImage(bmp) ) //  create graphics
            {   SizeF   szf = gpc.MeasureString(    //  get pixels for the text
                              txt, fnt, new PointF(0, 0), stf);
                // One pixel is added to each side as headroom beyond the measured size; e.g. a
                // measured 23.4 x 13.8 becomes 24.4 x 14.8.
                szf.Width  += 1;                    //  adjust bitmap by width
                szf.Height += 1;                    //  adjust bitmap by height
                return szf;                         //
			}
		}
        //
        #region OVRD_ONPAINT
        //
        //                                                           //  draw all formations
        public override void OnPaint(                               //    
            Graphics g, Rectangle r, double min, double max )       //
        {
		}
        //
        #endregion OVRD_ONPAINT
        //
        private bool UpdatePriorP2IfNecessary( int a ) 
        {   return true; }
        //
        private bool IsNewPointNecessary( int a )
        {   return true; }
        //
        private void UpdateDataSeries( int a )
        {
		}
        //
        //                                              //  add point to saved trend points
        private void AddPoint( int a, bool b ) 
        {   
		}
        //
        #endregion FUNCTIONS
	}
}
#region Helper Classes

#endregion
