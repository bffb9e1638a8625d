/*
 * Shows how many ticks the newest bar holds, or how many it still lacks to the bar size, as a
 * number or as a percentage. OnCalculate builds the text only on the newest bar and only on tick
 * bars; on other bars it sets a notice instead. OnPaint draws whichever text was built last in the
 * lower right corner. Font and colour reach XML through string twins of their properties, and
 * OnInit supplies defaults only where none is set.
 */
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    [Description("TickCounter provides information about the current number of ticks contained within the bar. " +
                 "The indicator can count starting from 0, but can also count down from a predefined number to 0. " +
                 "The value can be displayed either as absolute or a percentage. " +
                 "The indicator will only work with candle charts in which the bars are constructed based on a fixed number of ticks.")]
    public class TickCounter : Indicator
    {
        #region Init

        /// <summary>
        /// The count is painted over the price bars, in the default font and colour unless others are set.
        /// </summary>
        protected override void OnInit()
        {
            // Drawn in the price panel instead of a panel of its own.
            IsOverlay = true;
            // Sets a default only when no font is present, so a font that is already set is kept.
            if (textFont == null)
                textFont = new Font("Arial", 12, FontStyle.Bold);
            if (textColor.IsEmpty)
                textColor = Color.Black;
        }

        #endregion

        #region Calculate
        /// <summary>
        /// At the newest bar: the ticks in it, or the ticks it still lacks to the bar size, absolute or in percent
        /// of the bar size. On bars that are not made of a fixed number of ticks there is nothing to count.
        /// </summary>
        protected override void OnCalculate()
        {
            // Earlier bars are skipped, since the count only means something for the bar still
            // being built.
            if (ProcessingBarIndex < Bars.Count - 1)
                return;
            if (Bars.TimeFrame == null || Bars.TimeFrame.Periodicity != DatafeedHistoryPeriodicity.Tick || Bars.TimeFrame.PeriodicityValue <= 0)
            {
                // The notice is stored as the text to paint, so it shows in place of a count.
                tickText = "TickCounter only works on tick bars";
                return;
            }
            int size = Bars.TimeFrame.PeriodicityValue;
            // Clamped, so a count above the bar size still reads 100% and never goes below zero
            // when counting down.
            int ticks = System.Math.Min(Bars.TicksCountForLastBar, size);
            // With a bar size of 100 and 30 ticks, the count-down shows 70, or "70%" in percent
            // mode.
            int shown = UpDown == TickCounterUpDown.CountDown ? size - ticks : ticks;
            tickText = AbsPercent == TickCounterAbsPercent.Percent ? GetPercent((double)shown / size) : shown.ToString();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases the format and brush that this instance creates for painting.
        /// </summary>
        protected override void OnDispose()
        {
            stringFormat.Dispose();
            textBrush.Dispose();
        }
        #endregion

        /// <summary>
        /// Math.Round on a double rounds halves to even, so 0.125 gives "12%". The invariant
        /// culture keeps the digits free of local formatting.
        /// </summary>
        public static string GetPercent(double d)
        {
            // A share of 0.25 reads "25%".
            return System.Math.Round(d * 100).ToString(System.Globalization.CultureInfo.InvariantCulture) + "%";
        }

        #region Plot

        public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
        {
            // The count stands in the lower right corner of the panel.
            if (string.IsNullOrEmpty(tickText))
                return;
            // Takes the current TextColor on each paint, so a colour changed in the grid shows on
            // the next paint.
            textBrush.Color = TextColor;
            textSize = graphics.MeasureString(tickText, TextFont);
            // With centred alignment the point is the middle of the text, so subtracting half its
            // size and 5 puts the text 5 pixels in from the right and bottom edges.
            graphics.DrawString(tickText, TextFont, textBrush, bounds.Right - textSize.Width / 2 - 5, bounds.Bottom - textSize.Height / 2 - 5, stringFormat);
        }
        #endregion

        #region Properties

        [InputParameter]
        [Description("Remaining ticks or current ticks of a candle.")]
        [DisplayName("Count Mode")]
        public TickCounterUpDown UpDown
        {
            get { return upDown; }
            set { upDown = value; }
        }
        private TickCounterUpDown upDown;

        [InputParameter]
        [Description("Absolute or a percent value.")]
        [DisplayName("Show Mode")]
        public TickCounterAbsPercent AbsPercent
        {
            get { return absPercent; }
            set { absPercent = value; }
        }
        private TickCounterAbsPercent absPercent;

        /// <summary>
        /// Hidden string form of TextFont; XML saves and loads the font through this, since
        /// TextFont itself is excluded.
        /// </summary>
        [Browsable(false)]
        public string MyFontSerialize
        {
            get { return SerializableFont.ToString(textFont); }
            set { textFont = SerializableFont.FromString(value); }
        }
        [InputParameter]
        [Description("TextFont")]
        [XmlIgnore()]
        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value; }
        }
        private Font textFont;

        /// <summary>
        /// Hidden string form of TextColor, used in the same way for XML.
        /// </summary>
        [Browsable(false)]
        public string TextColorSerialize
        {
            get { return SerializableColor.ToString(textColor); }
            set { textColor = SerializableColor.FromString(value); }
        }
        [XmlIgnore()]
        [Description("TextColor")]
        [InputParameter]
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }
        private Color textColor;
        #endregion
        #region Private Properties
        /// <summary>
        /// Centred on both axes, which the corner placement in OnPaint relies on.
        /// </summary>
        readonly StringFormat stringFormat = new StringFormat()
        {
            LineAlignment = StringAlignment.Center,
            Alignment = StringAlignment.Center
        };
        /// <summary>
        /// Created with no colour; OnPaint sets the colour before each draw.
        /// </summary>
        readonly SolidBrush textBrush = new SolidBrush(Color.Empty);
        private SizeF textSize;
        /// <summary>
        /// Null until the newest bar is calculated; OnPaint draws nothing while it is null or
        /// empty.
        /// </summary>
        private string tickText;
        #endregion
    }
}
