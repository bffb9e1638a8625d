using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Declares that daily bars are required; USED_TIME_FRAME below names the same day time frame
    /// and should stay in step with this attribute.
    /// </summary>
    [Description("Calculates the intrayday performance or the differences/performances to previous days")]
    [TimeFrameRequirements("1 Day")]
    public class DailyPerformance : Indicator
    {
        private static readonly ITimeFrame USED_TIME_FRAME = ValbeZa.Plugins.TimeFrame.Day1;

        private static readonly Font NORMAL_FONT = new Font("Arial", 8);

        private DailyPerformanceReference reference = DailyPerformanceReference.Open;
        private DailyPerformanceCalculationMode mode = DailyPerformanceCalculationMode.Points;
        private int daysAgo = 0;
        private bool show = true;
        private Font font;
        /// <summary>
        /// Nullable so that "no color chosen" can be told apart from every real color, including
        /// Color.Empty.
        /// </summary>
        private Color? color = null;

        /// <summary>
        /// Readonly, so the one builder per indicator instance is never swapped for another.
        /// </summary>
        private readonly StringBuilder strBuilder = new StringBuilder();

        private Color getDefaultColor()
        {
            return DefaultValues.PlotColor;
        }

        protected override void OnInit()
        {
        }

        protected override void OnBarsRequirements()
        {
        }

        protected override void OnCalculate() { }

        protected override void OnDispose()
        {
        }

        protected override string FormatPrice4Marker(double price, double max, double min)
        {
            return null;
        }

        #region Properties

        [DisplayName("Reference point")]
        [InputParameter]
        [Description("Use today's open or a previous close.")]
        public DailyPerformanceReference Reference
        {
            get
            {
                return this.reference;
            }
            set
            {
            }
        }

        [DisplayName("Calculation mode")]
        [InputParameter]
        [Description("Calculation mode (points, ticks, percent or currency).")]
        public DailyPerformanceCalculationMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
            }
        }

        [DisplayName("Days ago")]
        [InputParameter]
        [Description("Number of days ago.")]
        public int DaysAgo
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// The leading digits make alphabetical sorting of display names list Show, Font and Color
        /// in this order.
        /// </summary>
        [DisplayName("1 Show in chart")]
        [Description("Show in chart")]
        public bool Show
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        #region serialization properties

        /// <summary>
        /// String form of the font, because TextFont is marked XmlIgnore and only this property
        /// reaches XML serialization.
        /// </summary>
        [Browsable(false)]
        public string FontSerialize
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [DisplayName("2 Font")]
        [Description("Font")]
        [XmlIgnore()]
        public Font TextFont
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Same role for the text color, since TextColor is marked XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public string ColorSerialize
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Description("TextColor")]
        [XmlIgnore()]
        [DisplayName("3 Color")]
        public Color TextColor
        {
            get
            {
                return Color.Empty;
            }

            set
            {
            }
        }

        #endregion

        #endregion
    }
}
