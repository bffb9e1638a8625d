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
            /// Each flag is its own power of two, so flags combine with bitwise OR into one value,
            /// as the field m_DataSeries4Return does; TempP3Price and TempP3DateTime are the two
            /// flags that set leaves out.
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
            /// The sign gives the pattern direction (plus for up, minus for down) and the size
            /// gives the point number, so an up P3 holds 3 and a down P2 holds -2; zig-zag leg
            /// points hold only -1, 0 or 1.
            /// </summary>
            public sbyte      TrendDir;           //  0, 1, 2, 3 + or - for down, up
            public DateTime   Dt;                 //  data and time
            public double     Price;              //  high or low price
            /// <summary>
            /// NewPoint sets "1", "2" or "3" here, CheckIfTrendBreaks replaces it with "2/1", and
            /// zig-zag leg points keep an empty string; OnPaint draws this text as the label.
            /// </summary>
            public string     Text;               //  text for display
            /// <summary>
            /// Set when a trend break turns this P2 into the P1 of the opposite pattern; OnPaint
            /// then looks for an older P2 to join it to.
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
                // The int argument is narrowed to sbyte, which holds the products of direction and
                // point number, from -3 to 3.
                TrendDir = (sbyte)trendDir;             //  0, 1, 2, 3 + or - for down, up
                Dt       = dt;                          //  data and time
                Price    = price;                       //  high or low price
                Text     = text;                        //  text for display
                IsP21    = isP21;
			}
		
            /// <summary>
            /// Clears number, direction, price and text, but leaves Dt and IsP21 as they were.
            /// </summary>
            public void                                 //
            ResetValues()
            {   Pnt      = 0;                           //  1, 2, 3, TP3
                TrendDir = 0;                           //  0, 1, 2, 3 + or - for down, up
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
            /// <summary>
            /// The arrays below hold one entry per trend, indexed 0 (biggest) to 3 (smallest), and
            /// are filled by CreatePaintSettings.
            /// </summary>
            public SolidBrush[] TextBrushes;
            public Font[]       TextFonts;
            public SizeF[]      TextSizes;
            public double[]     LineWidths;
            /// <summary>
            /// One StringFormat shared by every label measurement and DrawString call; OnDispose
            /// disposes it.
            /// </summary>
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
        /// Stays null until the first OnPaint builds it and goes back to null in OnDispose, so the
        /// next paint rebuilds it from the current properties.
        /// </summary>
        PaintSettings m_PaintSettings;                  //  settings used for painting
        /// <summary>
        /// Guards the one-time creation of the sixteen output series on the first OnCalculate call.
        /// </summary>
        bool        m_bNecessaryDataSeries = false;     //  if necessary series created...
        //
        double[]    m_Barbounce             = new double[MAX_TREND];
        /// <summary>
        /// Bar index of the latest turn or break of each trend, or -1 after ResetAllPoints; the
        /// value it replaces moves into m_PriorTrendPointIdx.
        /// </summary>
        int[]       m_LastTrendPointIdx     = new int[MAX_TREND];
        int[]       m_PriorTrendPointIdx    = new int[MAX_TREND];
        /// <summary>
        /// True only on the bar where CheckIfTrendBreaks flipped that trend; each call clears all
        /// four flags before testing.
        /// </summary>
        bool[]      m_TrendBreakFlags       = new bool[MAX_TREND];
        double[]    m_TrendBreakPrices      = new double[MAX_TREND];
        /// <summary>
        /// The point of each trend set most recently by NewPoint or by a break; AddPoint stores it
        /// and UpdateDataSeries reports it as the last point.
        /// </summary>
        Point[]     m_ActualPoints          = new Point[MAX_TREND];
        /// <summary>
        /// Extreme of the leg still running, extended bar by bar in IsNewPointNecessary; before the
        /// first turn it holds the highest high seen.
        /// </summary>
        Point[]     m_LineStartPoints       = new Point[MAX_TREND];
        /// <summary>
        /// The last confirmed turn of each trend's zig-zag, which OnTurn reads; before the first
        /// turn it holds the lowest low seen.
        /// </summary>
        Point[]     m_LineEndPoints         = new Point[MAX_TREND];
        Point[]     m_P1Points              = new Point[MAX_TREND];
        Point[]     m_P2Points              = new Point[MAX_TREND];
        Point[]     m_P3Points              = new Point[MAX_TREND];
        /// <summary>
        /// Candidate P3 of the pattern: it becomes the valid P3 and the new P1 once price passes
        /// P2.
        /// </summary>
        Point[]     m_TP3Points             = new Point[MAX_TREND];
        /// <summary>
        /// The P2 a valid pattern has passed; UpdateDataSeries reports it as the prior P2.
        /// </summary>
        Point[]     m_PriorP2Points         = new Point[MAX_TREND];
        /// <summary>
        /// Every pattern point of all four trends in the order it was added, the list exposed
        /// through the Points property.
        /// </summary>
        List<Point> m_Points                = new List<Point>(0);
        //                                              //  each item has P1P2P3Point
        List<Point>[] m_PointsByTrends      =
                      { new List<Point>(0),         //  points present in the biggest trend
                        new List<Point>(0),         //  points present in the 2th by size trend
                        new List<Point>(0),         //  points present in the 3th by size trend
                        new List<Point>(0) };       //  points present in the smallest trend
        /// <summary>
        /// Per trend, true only for the bar on which a point was added or the pattern became valid;
        /// OnCalculate clears it at the start of each trend's step.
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
        BoolSeries      m_IsP21Series;              //  true if P21
        //
        sbyte[]     m_TrendDirs             = new sbyte[MAX_TREND];  //  +1 up, -1 down pattern
        bool[]      m_TrendValid            = new bool[MAX_TREND];   //  P2 broken after P3
        double      m_AverageRange;                                  //  mean bar range, last 20 bars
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
        /// Each value is the direction of the chosen trend times its last point number, so a down
        /// pattern whose last point is a P3 gives -3; the series, like those below, is null until
        /// the first OnCalculate.
        /// </summary>
        [XmlIgnore, Browsable(false), Description("Trend Direction")]
        public SByteSeries TrendDirection
        {   get { return m_TrendDirectionSeries; }
        }
        /// <summary>
        /// Turns true when price passes P2 after a P3 and false again when a break flips the
        /// pattern.
        /// </summary>
        [XmlIgnore, Browsable(false), Description("Is Trend Valid")]
        public BoolSeries IsTrendValid
        {   get { return m_IsTrendValidSeries; }
        }
        /// <summary>
        /// 0 before any point exists, otherwise 1, 2 or 3; a point that now serves as P1 is
        /// reported as 1.
        /// </summary>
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
        /// <summary>
        /// Holds 0 and DateTime.MinValue in the matching time series while the chosen trend has no
        /// P1 yet.
        /// </summary>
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
        /// <summary>
        /// Keeps the last passed P2 through later breaks, since only UpdatePriorP2IfNecessary and
        /// ResetAllPoints change it.
        /// </summary>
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
        /// <summary>
        /// Set when a P3 is confirmed and cleared by the next trend break.
        /// </summary>
        [XmlIgnore, Browsable(false), Description("Valid P3 Price")]
        public DataSeries ValidP3Price
        {   get { return m_ValidP3PriceSeries; }
        }
        [XmlIgnore, Browsable(false), Description("Valid P3 Date&Time")]
        public DateTimeSeries ValidP3DateTime
        {   get { return m_ValidP3DateTimeSeries; }
        }
        /// <summary>
        /// True while the P1 of the chosen trend came from an old P2 through a break.
        /// </summary>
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
                    // Always the flag set built in the field initializer.
                    return m_DataSeries4Return;
                }
            // Assigned values are discarded, so the setter cannot change which series count as
            // returned.
            set { }
        }
        //
        #region BITMAP_COLOR
        //
        [Browsable( false )]
        public string ColorSerializeTextColor0
        {   get { //return text color 0
                    // The Color property is XmlIgnore, so this hidden string is what gets saved
                    // and restored; the SerializableColor helper converts between the two forms.
                    return SerializableColor.ToString( TextColor0 );
                }
            set { 
                    // Runs when saved settings are loaded and restores the color that the property
                    // grid shows.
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
                    // Same pattern as ColorSerializeTextColor0: hidden string form of UpColor0 for
                    // saving.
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
                    // Hidden string form of DownColor0 used for saving and loading.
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
                    // Hidden string form of TextColor1 for saving; the visible Color property is
                    // XmlIgnore.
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
                    // Hidden string form of UpColor1 for saving and loading.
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
                    // Hidden string form of DownColor1 for saving and loading.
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
                    // Hidden string form of TextColor2 for saving; the visible Color property is
                    // XmlIgnore.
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
                    // Hidden string form of UpColor2 for saving and loading.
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
                    // Hidden string form of DownColor2 for saving and loading.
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
                    // Hidden string form of TextColor3 for saving; the visible Color property is
                    // XmlIgnore.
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
                    // Hidden string form of UpColor3 for saving and loading.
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
                    // Hidden string form of DownColor3 for saving and loading.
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
                    // The saved form of the P2-P1 line color, because the Color property itself is
                    // XmlIgnore.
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

        /// <summary>
        /// Shows all four trends' points and lines, up lines green and down lines red.
        /// </summary>
        public P123()
        {   ShowT0_123 = ShowT1_123 = ShowT2_123 = ShowT3_123 = true;
            ShowT0_Lines = ShowT1_Lines = ShowT2_Lines = ShowT3_Lines = true;
            TextColor0 = TextColor1 = TextColor2 = TextColor3 = Color.Black;
            UpColor0 = UpColor1 = UpColor2 = UpColor3 = Color.Green;
            DownColor0 = DownColor1 = DownColor2 = DownColor3 = Color.Red;
            // Line width falls from 3 for the biggest trend to 1 for the two smallest; the
            // smallest is also dotted, while the other three keep the default DashStyle, Solid.
            Width0 = 3; Width1 = 2; Width2 = 1; Width3 = 1;
            DashStyle3 = DashStyle.Dot;
            P2P1LineColor = Color.Gray;
            // The series report the smallest trend (index 3) unless the user chooses otherwise.
            TrendSize = MAX_TREND - 1;
        }

        protected override void OnInit()
        {
            // Draws on the price panel, so Chart.GetYByValue in OnPaint maps prices onto the same
            // scale as the bars.
            IsOverlay = true;
            // Each bar counts once in the points, so a bar is calculated when it closes.
            CalculateOnClosedBar = true;
            // Registers the license key with a validator that accepts only an online-activated
            // license.
            LicenseConfig(LicenseGuid, new Dictionary<string, LicenseKeyValidTill>() { { "License", new LicenseKeyValidTill(new DateTime(2021, 1, 20, 0, 0, 0), true) } }, new Func<ILicenseValidator, bool>(lv => lv.IsLicenseOnlineActivated));
        }

        protected override void OnStart()
        {
            // Repeats the license setup at start without a key table and with the same
            // online-activation test.
            LicenseConfig(LicenseGuid, (Dictionary<string, LicenseKeyValidTill>)null, new Func<ILicenseValidator, bool>(lv => lv.IsLicenseOnlineActivated));
        }

        public override bool IsReleased()
        {
            // Released only when the base check finds the license activated online.
            return IsReleased(lv => lv.IsLicenseOnlineActivated);
        }
        //
        #region FUNCTIONS
        //
        //                                                              //  is called only once
        protected override void OnDispose()
        {   base.OnDispose();
            // Null when the indicator was never painted, so there is nothing to dispose.
            if (m_PaintSettings != null)
            {   foreach (SolidBrush brush in m_PaintSettings.TextBrushes) brush.Dispose();
                foreach (Font font in m_PaintSettings.TextFonts) font.Dispose();
                m_PaintSettings.TextFormat.Dispose();
                // Dropping the settings lets a later OnPaint build fresh brushes and fonts instead
                // of using disposed ones.
                m_PaintSettings = null;
			}
		}
        //
        /// <summary>
        /// Each trend size runs a zig-zag whose turns need m_Barbounce times the average bar range
        /// (trend 0 the biggest); its turns make the 1-2-3 points: P1 the start of a move, P2 its
        /// end, P3 a pull-back that stays short of P1. A move past P2 after P3 makes the trend
        /// valid, P2 the prior P2 and P3 the next P1; a move past P1 turns the pattern, the last P2
        /// becoming the new P1 (P21). The series show the pattern of TrendSize.
        /// </summary>
        protected override void OnCalculate()
        {   AddWatermark();//   License info
            // The series are created here rather than in OnInit and only once; the flag keeps
            // later bars from replacing them and losing their values.
            if (!m_bNecessaryDataSeries)
            {   m_TrendDirectionSeries    = new SByteSeries(this);
                m_IsTrendValidSeries      = new BoolSeries(this);
                m_LastPointSeries         = new ByteSeries(this);
                m_LastPointPriceSeries    = new DataSeries(this);
                m_LastPointDateTimeSeries = new DateTimeSeries(this);
                m_P1PriceSeries           = new DataSeries(this);
                m_P1DateTimeSeries        = new DateTimeSeries(this);
                m_P2PriceSeries           = new DataSeries(this);
                m_P2DateTimeSeries        = new DateTimeSeries(this);
                m_PriorP2PriceSeries      = new DataSeries(this);
                m_PriorP2DateTimeSeries   = new DateTimeSeries(this);
                m_TempP3PriceSeries       = new DataSeries(this);
                m_TempP3DateTimeSeries    = new DateTimeSeries(this);
                m_ValidP3PriceSeries      = new DataSeries(this);
                m_ValidP3DateTimeSeries   = new DateTimeSeries(this);
                m_IsP21Series             = new BoolSeries(this);
                m_bNecessaryDataSeries    = true;
			}
            // A calculation from the first bar starts with empty point lists and fresh zig-zag
            // state, so a recalculation does not add points twice.
            if (ProcessingBarIndex == 0)
                ResetAllPoints();
            //                                          //  average range of the last 20 bars
            int count = Math.Min(20, ProcessingBarIndex + 1);
            double sum = 0;
            for (int i = 0; i < count; i++)
                sum += High[i] - Low[i];
            m_AverageRange = sum / count;
            // Each trend runs its zig-zag, pattern points and P2 test in turn; the trends do not
            // share state.
            for (int t = 0; t < MAX_TREND; t++)
            {   m_IsLastPoint[t] = false;
                // A confirmed zig-zag turn becomes a pattern point before the P2 test, so a P3
                // found on this bar can be confirmed on the same bar.
                if (IsNewPointNecessary(t))
                    OnTurn(t);
                if (UpdatePriorP2IfNecessary(t))
                    m_IsLastPoint[t] = true;
			}
            // Breaks are tested after all trends are updated, so a P2 or P3 added on this bar can
            // already be reset by a break.
            CheckIfTrendBreaks(ProcessingBarIndex, Time[0]);
            // TrendSize is clamped to 0..3, so 7 reads trend 3 and -2 reads trend 0.
            UpdateDataSeries(Math.Max(0, Math.Min(MAX_TREND - 1, TrendSize)));
		}
        //
        //                                              //  a confirmed turn of trend t's zig-zag
        private void OnTurn( int t )
        {   Point turn = m_LineEndPoints[t];
            bool isHigh = turn.TrendDir > 0;            //  the leg that ended went up
            if (m_P1Points[t] == null)                  //  first turn: the start of a move
            {   m_TrendDirs[t] = (sbyte)(isHigh ? -1 : 1);
                m_P1Points[t] = NewPoint(t, 1, turn);
                AddPoint(t, false);
                return;
			}
            int dir = m_TrendDirs[t];
            // In an up pattern (dir 1) lows are P1-type and highs P2-type; in a down pattern it is
            // the other way.
            bool isP1Type = isHigh == (dir < 0);        //  a low in an up pattern, a high in a down one
            if (!isP1Type)
            {   if (m_P2Points[t] == null || (m_TP3Points[t] == null && dir * (turn.Price - m_P2Points[t].Price) > 0))
                {   m_P2Points[t] = NewPoint(t, 2, turn);
                    AddPoint(t, false);
				}
                return;
			}
            // Without a P2 a further P1-type turn only moves P1 when it goes beyond the old P1, as
            // a lower low in an up pattern.
            if (m_P2Points[t] == null)                  //  P1 moved further before any P2
            {   if (dir * (turn.Price - m_P1Points[t].Price) < 0)
                {   m_P1Points[t] = NewPoint(t, 1, turn);
                    AddPoint(t, false);
				}
                return;
			}
            // A P3 candidate must stay on the P2 side of P1 and replaces an earlier candidate only
            // when it is deeper; with dir 1, P1 100 and P2 110, a low at 104 gives P3 104, a later
            // 102 moves it to 102, while 99 is skipped.
            if (dir * (turn.Price - m_P1Points[t].Price) > 0 &&
                (m_TP3Points[t] == null || dir * (turn.Price - m_TP3Points[t].Price) < 0))
            {   m_TP3Points[t] = NewPoint(t, 3, turn);
                AddPoint(t, false);
			}
		}
        //
        private Point NewPoint( int t, byte pnt, Point at )
        {   Point point = new Point(pnt, m_TrendDirs[t] * pnt, at.Dt, at.Price, pnt.ToString(), false);
            m_ActualPoints[t] = point;
            return point;
		}
        //
        //                                              //  check if trend is broken
        private void CheckIfTrendBreaks( int actualBarNumber, DateTime barDateTime )
        {   for (int t = 0; t < MAX_TREND; t++)
            {   m_TrendBreakFlags[t] = false;
                // A break needs both P1 and P2; with P1 alone, OnTurn moves P1 instead.
                Point p1 = m_P1Points[t], p2 = m_P2Points[t];
                if (p1 == null || p2 == null)
                    continue;
                int dir = m_TrendDirs[t];
                // Up patterns test the bar's low and down patterns its high against P1; touching
                // P1 exactly is not a break.
                double price = dir > 0 ? Low[0] : High[0];
                if (dir * (price - p1.Price) >= 0)
                    continue;
                //                                      //  past P1: the last P2 starts the other way
                m_TrendBreakFlags[t]  = true;
                m_TrendBreakPrices[t] = p1.Price;
                // The bar index of the break is recorded like a turn, pushing the former index
                // into the prior slot.
                m_PriorTrendPointIdx[t] = m_LastTrendPointIdx[t];
                m_LastTrendPointIdx[t]  = actualBarNumber;
                m_TrendDirs[t]  = (sbyte)-dir;
                m_TrendValid[t] = false;
                // This object is already in the point lists as a P2, so those entries now read 2/1
                // too; its Pnt stays 2 and its TrendDir keeps the old sign.
                p2.IsP21 = true;
                p2.Text  = "2/1";
                m_P1Points[t]  = p2;
                m_P2Points[t]  = null;
                m_TP3Points[t] = null;
                m_P3Points[t]  = null;
                m_ActualPoints[t] = p2;
                // The point is appended again as the new P1, with its P21 flag forced on.
                AddPoint(t, true);
			}
		}
        //
        //                                              //  destroy all stored points
        private void ResetAllPoints()
        {   m_Points.Clear();
            for (int t = 0; t < MAX_TREND; t++)
            {   m_PointsByTrends[t].Clear();
                // With an average range of 0.5, trend 2 needs a move of 3 * 0.5 = 1.5 price units
                // to turn.
                m_Barbounce[t] = 12.0 / (1 << t);       //  12, 6, 3 and 1.5 bar ranges
                // -1 marks that the trend has not turned yet.
                m_LastTrendPointIdx[t] = m_PriorTrendPointIdx[t] = -1;
                m_TrendBreakFlags[t] = false;
                m_TrendBreakPrices[t] = 0;
                // Null leg points make IsNewPointNecessary start each zig-zag again from the next
                // bar.
                m_ActualPoints[t] = m_LineStartPoints[t] = m_LineEndPoints[t] = null;
                m_P1Points[t] = m_P2Points[t] = m_P3Points[t] = m_TP3Points[t] = m_PriorP2Points[t] = null;
                m_IsLastPoint[t] = false;
                m_TrendDirs[t] = 0;
                m_TrendValid[t] = false;
			}
		}
        //
        //                                              //  get time of bar before of
        bool GetPriorDt(                                //  true if prior time is found
            int actualBarNumber, DateTime dt1, DateTime dt2, out DateTime dtPrior ) //  in:two cycle, out:prior time
        {   dtPrior = dt1;                              //  default is dt1
            // The search steps back bar by bar from actualBarNumber until a bar time inside the
            // range is found or no earlier bar is left.
            for (bool bEndSearch = false; !bEndSearch; ) //  loop through bars
            {   if (actualBarNumber >= 0 && actualBarNumber < Bars.Count && Bars.GetTime( actualBarNumber ) is DateTime dt && 
                    ( ( dt1 <= dt && dt <= dt2 ) || 
                      ( dt2 <= dt && dt <= dt1 ) ) )
                {   dtPrior = dt;
                    bEndSearch = true;                  //  get out of the loop
				}
				else {
                    actualBarNumber--;                  //  step to the earlier bar
                    bEndSearch = actualBarNumber < 0;   //  get out of the loop if no bar left
				}
			}
            // True only when a bar time inside the range that differs from dt1 was found.
            return dtPrior != dt1;                      //  return prior time not same
		}
        //
        //                                          //  create and draw text bitmap
        private static SizeF   GetTextSize(         //  
            string txt, Font fnt, StringFormat stf )//  
        {   Bitmap   bmp  = new Bitmap(1, 1);       //  create bitmap for graphics
            using( Graphics gpc = Graphics.FromImage(bmp) ) //  create graphics
            {   SizeF   szf = gpc.MeasureString(    //  get pixels for the text
                              txt, fnt, new PointF(0, 0), stf);
                // One pixel is added to each side of the measured size, so "2/1" measured at 20 by
                // 14 gives 21 by 15.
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
        {   if (Settings == null)
                m_PaintSettings = CreatePaintSettings();
            // The settings are a snapshot of the properties taken on the first paint and kept
            // until OnDispose clears them.
            PaintSettings ps = Settings;
            bool[] show123   = { ps.ShowT0_123, ps.ShowT1_123, ps.ShowT2_123, ps.ShowT3_123 };
            bool[] showLines = { ps.ShowT0_Lines, ps.ShowT1_Lines, ps.ShowT2_Lines, ps.ShowT3_Lines };
            Color[] upColors   = { ps.UpColor0, ps.UpColor1, ps.UpColor2, ps.UpColor3 };
            Color[] downColors = { ps.DownColor0, ps.DownColor1, ps.DownColor2, ps.DownColor3 };
            SmoothingMode mode = g.SmoothingMode;
            // Anti-aliasing is switched on for the lines and labels and the caller's mode restored
            // at the end.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Trends are drawn from smallest to biggest, so the biggest trend is painted last.
            for (int t = MAX_TREND - 1; t >= 0; t--)    //  the biggest trend on top
            {   List<Point> points = m_PointsByTrends[t];
                for (int i = 0; i < points.Count; i++)
                {   Point pt = points[i];
                    float x = Chart.GetXByDateTime(pt.Dt);
                    float y = Chart.GetYByValue(this, pt.Price);
                    // Each line joins a point to the one before it in the same trend; its color
                    // follows the sign of the later point's TrendDir.
                    if (showLines[t] && i > 0)
                    {   Point prior = points[i - 1];
                        using (Pen pen = new Pen(pt.TrendDir > 0 ? upColors[t] : downColors[t], ps.Widths[t]) { DashStyle = ps.DashStyles[t] })
                            g.DrawLine(pen, Chart.GetXByDateTime(prior.Dt), Chart.GetYByValue(this, prior.Price), x, y);
					}
                    if (ps.DrawP2P1Line && pt.IsP21)    //  from the P2 the trend broke before
                    {   Point priorP2 = points.FindLast(p => p.Pnt == 2 && !p.IsP21 && p.Dt < pt.Dt && Math.Sign(p.TrendDir) != Math.Sign(pt.TrendDir));
                        if (priorP2 != null)
                            using (Pen pen = new Pen(ps.P2P1LineColor, 1) { DashStyle = DashStyle.Dash })
                                g.DrawLine(pen, Chart.GetXByDateTime(priorP2.Dt), Chart.GetYByValue(this, priorP2.Price), x, y);
					}
                    if (show123[t])
                    {   bool isHigh = (pt.TrendDir > 0) == (pt.Pnt == 2);
                        SizeF size = GetTextSize(pt.Text, ps.TextFonts[t], ps.TextFormat);
                        // Each trend size shifts its label one text height further from the price,
                        // so with a text height of 14 the trend 2 label over a high starts 2 + 14
                        // + 28 pixels above it.
                        float top = isHigh ? y - size.Height - 2 - t * size.Height : y + 2 + t * size.Height;
                        // The label is centered on the point's x position by subtracting half the
                        // measured width.
                        g.DrawString(pt.Text, ps.TextFonts[t], ps.TextBrushes[t], x - size.Width / 2, top, ps.TextFormat);
					}
				}
			}
            g.SmoothingMode = mode;
		}
        //
        private PaintSettings CreatePaintSettings()
        {   PaintSettings ps = new PaintSettings
            {   ShowT0_123 = ShowT0_123, ShowT1_123 = ShowT1_123, ShowT2_123 = ShowT2_123, ShowT3_123 = ShowT3_123,
                ShowT0_Lines = ShowT0_Lines, ShowT1_Lines = ShowT1_Lines, ShowT2_Lines = ShowT2_Lines, ShowT3_Lines = ShowT3_Lines,
                TextColor0 = TextColor0, UpColor0 = UpColor0, DownColor0 = DownColor0,
                TextColor1 = TextColor1, UpColor1 = UpColor1, DownColor1 = DownColor1,
                TextColor2 = TextColor2, UpColor2 = UpColor2, DownColor2 = DownColor2,
                TextColor3 = TextColor3, UpColor3 = UpColor3, DownColor3 = DownColor3,
                DrawP2P1Line = DrawP2P1Line, P2P1LineColor = P2P1LineColor,
                DashStyle0 = DashStyle0, DashStyle1 = DashStyle1, DashStyle2 = DashStyle2, DashStyle3 = DashStyle3,
                Width0 = Width0, Width1 = Width1, Width2 = Width2, Width3 = Width3,
                TextFormat = new StringFormat()
			};
            ps.TextColors  = new[] { TextColor0, TextColor1, TextColor2, TextColor3 };
            ps.LineColors  = new[] { UpColor0, UpColor1, UpColor2, UpColor3 };
            ps.DashStyles  = new[] { DashStyle0, DashStyle1, DashStyle2, DashStyle3 };
            // A width below 1 is raised to 1, so a width of 0 still draws a one-pixel line.
            ps.Widths      = new[] { Math.Max(1, Width0), Math.Max(1, Width1), Math.Max(1, Width2), Math.Max(1, Width3) };
            ps.LineWidths  = new double[] { ps.Widths[0], ps.Widths[1], ps.Widths[2], ps.Widths[3] };
            ps.TextBrushes = new SolidBrush[MAX_TREND];
            ps.TextFonts   = new Font[MAX_TREND];
            ps.TextSizes   = new SizeF[MAX_TREND];
            for (int t = 0; t < MAX_TREND; t++)         //  bigger trends, bigger text
            {   ps.TextBrushes[t] = new SolidBrush(ps.TextColors[t]);
                // Label size falls from 11 points for trend 0 to 8 for trend 3, and only trend 0
                // is bold.
                ps.TextFonts[t]   = new Font(FontFamily.GenericSansSerif, 11 - t, t == 0 ? FontStyle.Bold : FontStyle.Regular);
                ps.TextSizes[t]   = GetTextSize("2/1", ps.TextFonts[t], ps.TextFormat);
			}
            return ps;
		}
        //
        #endregion OVRD_ONPAINT
        //
        //                                              //  P2 broken after a P3: the trend is valid
        private bool UpdatePriorP2IfNecessary( int a ) 
        {   Point p2 = m_P2Points[a], tp3 = m_TP3Points[a];
            // The trend can only become valid after both a P2 and a P3 candidate exist.
            if (p2 == null || tp3 == null)
                return false;
            int dir = m_TrendDirs[a];
            // Up patterns test the bar's high, down patterns its low; touching P2 exactly does not
            // count.
            double price = dir > 0 ? High[0] : Low[0];
            if (dir * (price - p2.Price) <= 0)
                return false;
            // With dir 1, P1 100, P2 110, P3 104 and a high of 111, the trend becomes valid, 110
            // turns into the prior P2 and 104 becomes both the valid P3 and the next P1.
            m_TrendValid[a]    = true;
            m_PriorP2Points[a] = p2;
            m_P3Points[a]      = tp3;                   //  the valid P3 starts the next move
            m_P1Points[a]      = tp3;
            // Clearing P2 and the candidate starts the next move from the old P3; no point is
            // added to the lists here.
            m_P2Points[a]      = null;
            m_TP3Points[a]     = null;
            return true;
		}
        //
        //                                              //  zig-zag of trend a: true on a turn
        private bool IsNewPointNecessary( int a )
        {   Point leg = m_LineStartPoints[a];           //  extreme of the running leg
            // The threshold follows the current average range, so the same leg needs a larger move
            // after wide bars.
            double threshold = m_Barbounce[a] * m_AverageRange;
            if (leg == null)                            //  no leg yet: highest high and lowest low
            {   m_LineStartPoints[a] = new Point(0, 0, Time[0], High[0], "", false);
                m_LineEndPoints[a]   = new Point(0, 0, Time[0], Low[0], "", false);
                return false;
			}
            if (leg.TrendDir == 0)
            {   Point hi = leg, lo = m_LineEndPoints[a];
                if (High[0] > hi.Price) { hi.Price = High[0]; hi.Dt = Time[0]; }
                if (Low[0] < lo.Price)  { lo.Price = Low[0];  lo.Dt = Time[0]; }
                // Before the first turn the high-low span of all bars so far must reach the
                // threshold; a threshold of zero never yields a turn.
                if (threshold <= 0 || hi.Price - lo.Price < threshold)
                    return false;
                //                                      //  the older extreme is the first turn
                bool lowFirst = lo.Dt < hi.Dt;
                m_LineEndPoints[a]   = lowFirst ? new Point(0, -1, lo.Dt, lo.Price, "", false) : new Point(0, 1, hi.Dt, hi.Price, "", false);
                m_LineStartPoints[a] = lowFirst ? new Point(0, 1, hi.Dt, hi.Price, "", false) : new Point(0, -1, lo.Dt, lo.Price, "", false);
                // The first turn sets the turn index without moving the earlier one into the prior
                // slot.
                m_LastTrendPointIdx[a] = ProcessingBarIndex;
                return true;
			}
            if (leg.TrendDir > 0)
            {   if (High[0] > leg.Price)
                {   leg.Price = High[0]; leg.Dt = Time[0];
                    return false;
				}
                // The drop from the leg's high to this bar's low must reach the threshold; with a
                // high of 110 and a threshold of 3, a low of 107 confirms the turn.
                if (threshold > 0 && leg.Price - Low[0] >= threshold)
                {   m_LineEndPoints[a]   = leg;        //  the turn: a high
                    // The new down leg starts at this bar's low, which later bars extend downward.
                    m_LineStartPoints[a] = new Point(0, -1, Time[0], Low[0], "", false);
                    m_PriorTrendPointIdx[a] = m_LastTrendPointIdx[a];
                    m_LastTrendPointIdx[a]  = ProcessingBarIndex;
                    return true;
				}
                return false;
			}
            // A falling leg mirrors the rising one: lower lows extend it and a rise by the
            // threshold confirms a low.
            if (Low[0] < leg.Price)
            {   leg.Price = Low[0]; leg.Dt = Time[0];
                return false;
			}
            if (threshold > 0 && High[0] - leg.Price >= threshold)
            {   m_LineEndPoints[a]   = leg;                //  the turn: a low
                m_LineStartPoints[a] = new Point(0, 1, Time[0], High[0], "", false);
                m_PriorTrendPointIdx[a] = m_LastTrendPointIdx[a];
                m_LastTrendPointIdx[a]  = ProcessingBarIndex;
                return true;
			}
            return false;
		}
        //
        //                                              //  series of the chosen trend, this bar
        private void UpdateDataSeries( int a )
        {   Point last = m_ActualPoints[a];
            Point p1 = m_P1Points[a], p2 = m_P2Points[a], prior = m_PriorP2Points[a], tp3 = m_TP3Points[a], p3 = m_P3Points[a];
            //                                          //  the P1 of this pattern counts as point 1
            byte lastPnt = last == null ? (byte)0 : last == p1 ? (byte)1 : last.Pnt;
            // The direction times the point number, so an up pattern with a last P2 writes 2 and a
            // down one with a last P3 writes -3.
            m_TrendDirectionSeries.Set((sbyte)(m_TrendDirs[a] * lastPnt));
            m_IsTrendValidSeries.Set(m_TrendValid[a]);
            m_LastPointSeries.Set(lastPnt);
            // Missing points write a price of 0 and a time of DateTime.MinValue.
            m_LastPointPriceSeries.Set(last != null ? last.Price : 0);
            m_LastPointDateTimeSeries.Set(last != null ? last.Dt : DateTime.MinValue);
            m_P1PriceSeries.Set(p1 != null ? p1.Price : 0);
            m_P1DateTimeSeries.Set(p1 != null ? p1.Dt : DateTime.MinValue);
            m_P2PriceSeries.Set(p2 != null ? p2.Price : 0);
            m_P2DateTimeSeries.Set(p2 != null ? p2.Dt : DateTime.MinValue);
            m_PriorP2PriceSeries.Set(prior != null ? prior.Price : 0);
            m_PriorP2DateTimeSeries.Set(prior != null ? prior.Dt : DateTime.MinValue);
            m_TempP3PriceSeries.Set(tp3 != null ? tp3.Price : 0);
            m_TempP3DateTimeSeries.Set(tp3 != null ? tp3.Dt : DateTime.MinValue);
            m_ValidP3PriceSeries.Set(p3 != null ? p3.Price : 0);
            m_ValidP3DateTimeSeries.Set(p3 != null ? p3.Dt : DateTime.MinValue);
            // The P21 series follows the current P1, not the last point.
            m_IsP21Series.Set(p1 != null && p1.IsP21);
		}
        //
        //                                              //  add point to saved trend points
        private void AddPoint( int a, bool b ) 
        {   Point point = m_ActualPoints[a];
            // The flag is only ever turned on here, never cleared, so a point already marked P21
            // stays marked.
            point.IsP21 = point.IsP21 || b;
            m_Points.Add(point);
            // The point is kept both in the list of all trends and in its own trend's list, which
            // OnPaint draws.
            m_PointsByTrends[a].Add(point);
            m_IsLastPoint[a] = true;
		}
        //
        #endregion FUNCTIONS
	}
}
#region Helper Classes

#endregion
