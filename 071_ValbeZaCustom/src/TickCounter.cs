using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Counts are only meaningful on bars closed after a fixed number of ticks.
    /// </summary>
    [Description("TickCounter provides information about the current number of ticks contained within the bar. " +
                 "The indicator can count starting from 0, but can also count down from a predefined number to 0. " +
                 "The value can be displayed either as absolute or a percentage. " +
                 "The indicator will only work with candle charts in which the bars are constructed based on a fixed number of ticks.")]
    public class TickCounter : Indicator
    {
        #region Init

        protected override void OnInit()
        {

        }

        #endregion

        #region Calculate
        protected override void OnCalculate()
        {

        }
        #endregion

        #region Dispose

        /// <summary>
        /// stringFormat and textBrush are GDI+ objects owned by this instance.
        /// </summary>
        protected override void OnDispose()
        {

        }
        #endregion

        /// <summary>
        /// Static, so it can be called without an indicator instance.
        /// </summary>
        public static string GetPercent(double d)
        {
            return null;
        }

        #region Plot

        /// <summary>
        /// min and max are the price range currently visible in bounds.
        /// </summary>
        public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Chooses between counting up from 0 and counting down from the preset number to 0.
        /// </summary>
        [InputParameter]
        [Description("Remaining ticks or current ticks of a candle.")]
        [DisplayName("Count Mode")]
        public TickCounterUpDown UpDown
        {
            get { return upDown; }
            set { }
        }
        private TickCounterUpDown upDown;

        [InputParameter]
        [Description("Absolute or a percent value.")]
        [DisplayName("Show Mode")]
        public TickCounterAbsPercent AbsPercent
        {
            get { return absPercent; }
            set { }
        }
        private TickCounterAbsPercent absPercent;

        /// <summary>
        /// Font cannot be XML-serialised directly, so it persists through this string while
        /// TextFont is XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public string MyFontSerialize
        {
            get { return null; }
            set { }
        }
        [InputParameter]
        [Description("TextFont")]
        [XmlIgnore()]
        public Font TextFont
        {
            get { return null; }
            set { }
        }
        private Font textFont;

        /// <summary>
        /// The string form of TextColor, used for the same reason as MyFontSerialize.
        /// </summary>
        [Browsable(false)]
        public string TextColorSerialize
        {
            get { return null; }
            set { }
        }
        [XmlIgnore()]
        [Description("TextColor")]
        [InputParameter]
        public Color TextColor
        {
            get { return textColor; }
            set { }
        }
        private Color textColor;
        #endregion
        #region Private Properties
        /// <summary>
        /// Centring on both axes places the text midpoint at the drawing point.
        /// </summary>
        readonly StringFormat stringFormat = new StringFormat()
        {
            LineAlignment = StringAlignment.Center,
            Alignment = StringAlignment.Center
        };
        /// <summary>
        /// Created once with Color.Empty and reused across paints rather than allocated per frame.
        /// </summary>
        readonly SolidBrush textBrush = new SolidBrush(Color.Empty);
        private SizeF textSize;
        private string tickText;
        #endregion
    }
}
