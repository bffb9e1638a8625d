using System.ComponentModel;
using System.Drawing;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Custom
{
    [Description("The Market Phases Indicator is another important component of the Technical Analysis Package, and is based on integrated trend detection for the various relevant trading market phases.")]
    public class MarketPhases : LicensedIndicatorBase
    {
        #region Variables


        /// <summary>
        /// The table is drawn in the bottom-right corner unless another location is chosen.
        /// </summary>
        private MarketPhasesLocationEnum _Location = MarketPhasesLocationEnum.BottomRight;


        /// <summary>
        /// Index order matches TrendSize, with 0 for the biggest and 3 for the smallest trend.
        /// Static readonly values are read from Resources once per type load, so a later culture
        /// change does not update them.
        /// </summary>
        private static readonly string[] TREND_NAMES = { Resources.Str_MarketPhases_TrendNames_Big, Resources.Str_MarketPhases_TrendNames_Middle, Resources.Str_MarketPhases_TrendNames_Small, Resources.Str_MarketPhases_TrendNames_Smallest };
        private static readonly string TITLE_TREND_TITLE = Resources.Str_MarketPhases_TrendTitle;
        private static readonly string TITLE_PHASE_TITLE = Resources.Str_MarketPhases_PhaseTitle;

        private int _TrendSize;
        private readonly double[] _trendLevels;
        private readonly sbyte[] _trendPhases;
        private PaintResources _paintResources;
        private bool _isInitialized;
        #endregion


        /// <summary>
        /// The setter stores any int. Only 0 to 3 correspond to entries in TREND_NAMES.
        /// </summary>
        [Description("TrendSize:  0=biggest Trend, 3=smallest Trend\nFor use in Signal Builder only.")]
        [InputParameter]
        public int TrendSize
        {
            get
            {
                return _TrendSize;
            }
            set
            {
                _TrendSize = value;
            }
        }

        [Description("Location of table in chart.")]
        [CategoryVisual()]
        public MarketPhasesLocationEnum Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
            }
        }
        #region Initialization

        /// <summary>
        /// This returns the field as it stands and does not create a PaintResources on demand.
        /// </summary>
        private PaintResources CachedPaintResources
        {
            get { return _paintResources; }
        }

        public MarketPhases()
        {

        }


        /// <summary>
        /// This method is used to configure the indicator and is called when indicator
        /// is initialized.
        /// </summary>
        protected override void OnInit()
        {
            // IsOverlay places the table on the price panel. CalculateOnClosedBar limits calculation
            // to closed bars instead of every tick.
            IsOverlay = true;
            CalculateOnClosedBar = true;
        }



        /// <summary>
        /// Released when the core's validator holds an online-activated licence.
        /// </summary>
        public override bool IsReleased()
        {
            return IsReleased(lv => lv.IsLicenseOnlineActivated);
        }

        /// <summary>
        /// Called on indicator initialization. Should create needed objects and set referencies etc.
        /// </summary>
        protected override void OnStart()
        {
        }

        protected override void OnDispose()
        {
        }
        #endregion

        #region Calculation

        protected override void OnCalculate()
        {
           
        }
        #endregion


        #region Indicator overrides

        double GetHorizontalLine(int y)
        {
            return 0;
        }

        public override void OnPaint(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, double min, double max)
        {
        }

        protected override string FormatPrice4Marker(double price, double max, double min)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// This groups the GDI+ objects needed for painting with the strings cached for it.
        /// StringFormat, SolidBrush, Pen and Font are IDisposable, so whoever creates an instance
        /// must dispose them.
        /// </summary>
        private class PaintResources
        {
            public StringFormat stringFormat;
            public SolidBrush solidBrush;
            public Pen pen;
            public Font normalFont;
            public Font titleFont;
            public Font tableFont;
            // cached strings
            public string trendTitle;
            public string phaseTitle;
            public string noPhase;
        }
    }
}
