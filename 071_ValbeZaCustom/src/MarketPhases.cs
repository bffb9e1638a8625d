using System;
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
            _trendLevels = new double[TREND_NAMES.Length];
            _trendPhases = new sbyte[TREND_NAMES.Length];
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
            // The phase of TrendSize, for the Signal Builder; the table shows all four.
            Add(new OutputDescriptor(new Pen(Color.Transparent, 1), "Phase"));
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
            _isInitialized = false;
            OnDispose();
            _paintResources = new PaintResources
            {
                stringFormat = new StringFormat { Alignment = StringAlignment.Near },
                solidBrush = new SolidBrush(Color.Black),
                pen = new Pen(Color.Gray, 1),
                normalFont = new Font(FontFamily.GenericSansSerif, 9),
                titleFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold),
                tableFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold),
                trendTitle = TITLE_TREND_TITLE ?? "Trend",
                phaseTitle = TITLE_PHASE_TITLE ?? "Phase",
                noPhase = "-"
            };
        }

        protected override void OnDispose()
        {
            PaintResources resources = CachedPaintResources;
            if (resources == null)
                return;
            resources.stringFormat.Dispose();
            resources.solidBrush.Dispose();
            resources.pen.Dispose();
            resources.normalFont.Dispose();
            resources.titleFont.Dispose();
            resources.tableFont.Dispose();
            _paintResources = null;
        }
        #endregion

        #region Calculation

        /// <summary>
        /// The phase of each trend size from its 1-2-3 pattern (P123), signed by its direction:
        /// 1 a pattern forming (P1, P2), 2 its P3 in place, 3 the move after the P2 break,
        /// 4 the correction after that move's turn (its P2), 5 the correction's end (a P3) before
        /// the next break; 0 no pattern. The level is the price whose break moves the phase on.
        /// </summary>
        protected override void OnCalculate()
        {
            for (int t = 0; t < TREND_NAMES.Length; t++)
            {
                P123 trend = P123(InSeries, t);
                int direction = Math.Sign(trend.TrendDirection[0]);
                bool isValid = trend.IsTrendValid[0];
                bool hasP2 = trend.P2Price[0] != 0;
                bool hasP3 = trend.TempP3Price[0] != 0;
                int phase;
                if (direction == 0)
                    phase = 0;
                else if (!isValid)
                    phase = hasP3 ? 2 : 1;
                else
                    phase = !hasP2 ? 3 : hasP3 ? 5 : 4;
                _trendPhases[t] = (sbyte)(direction * phase);
                _trendLevels[t] = phase == 2 || phase == 5 ? trend.P2Price[0] : trend.P1Price[0];
            }
            int size = Math.Max(0, Math.Min(TREND_NAMES.Length - 1, TrendSize));
            Outputs[0].Set(_trendPhases[size]);
            _isInitialized = true;
        }
        #endregion


        #region Indicator overrides

        /// <summary>
        /// The price at the chart's y.
        /// </summary>
        double GetHorizontalLine(int y)
        {
            return Chart.GetPriceByY(y);
        }

        /// <summary>
        /// A table in the chosen bottom corner: each trend's name and its phase (green up, red
        /// down), with the level.
        /// </summary>
        public override void OnPaint(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, double min, double max)
        {
            PaintResources resources = CachedPaintResources;
            if (!_isInitialized || resources == null)
                return;
            const int margin = 10;
            float rowHeight = resources.tableFont.GetHeight(graphics) + 2;
            float nameWidth = resources.titleFont.Height;
            foreach (string name in TREND_NAMES)
                nameWidth = Math.Max(nameWidth, graphics.MeasureString(name ?? "", resources.normalFont).Width);
            nameWidth = Math.Max(nameWidth, graphics.MeasureString(resources.trendTitle, resources.titleFont).Width) + 8;
            float phaseWidth = Math.Max(graphics.MeasureString(resources.phaseTitle, resources.titleFont).Width,
                graphics.MeasureString("-5  0000000.00", resources.tableFont).Width) + 8;
            float width = nameWidth + phaseWidth;
            float height = rowHeight * (TREND_NAMES.Length + 1);
            float left = _Location == MarketPhasesLocationEnum.BottomLeft ? bounds.Left + margin : bounds.Right - margin - width;
            float top = bounds.Bottom - margin - height;
            graphics.DrawRectangle(resources.pen, left, top, width, height);
            graphics.DrawString(resources.trendTitle, resources.titleFont, resources.solidBrush, left + 4, top + 1, resources.stringFormat);
            graphics.DrawString(resources.phaseTitle, resources.titleFont, resources.solidBrush, left + nameWidth + 4, top + 1, resources.stringFormat);
            for (int t = 0; t < TREND_NAMES.Length; t++)
            {
                float y = top + rowHeight * (t + 1);
                graphics.DrawLine(resources.pen, left, y, left + width, y);
                graphics.DrawString(TREND_NAMES[t] ?? t.ToString(), resources.normalFont, resources.solidBrush, left + 4, y + 1, resources.stringFormat);
                sbyte phase = _trendPhases[t];
                string text = phase == 0 ? resources.noPhase : phase.ToString("+0;-0") + "  " + FormatPrice4Marker(_trendLevels[t], max, min);
                using (SolidBrush brush = new SolidBrush(phase > 0 ? Color.Green : phase < 0 ? Color.Red : Color.Gray))
                    graphics.DrawString(text, resources.tableFont, brush, left + nameWidth + 4, y + 1, resources.stringFormat);
            }
        }

        /// <summary>
        /// Prices with the instrument's digits (two without an instrument).
        /// </summary>
        protected override string FormatPrice4Marker(double price, double max, double min)
        {
            int digits = Instrument != null ? Instrument.Digits : 2;
            return price.ToString("F" + Math.Max(0, digits));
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
