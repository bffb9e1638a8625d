/*
 * Each bar's close is measured against a price from an earlier day: either the open of a day some
 * days back or the close just before that day. OnCalculate walks back through the bars by calendar
 * date to find that day's first bar, takes the reference from it and writes the difference in the
 * unit that Mode selects. FormatPrice4Marker labels marker values with the same unit. Font and
 * color are kept as nullable fields with defaults and are persisted through their string
 * properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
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
        /// <summary>
        /// Null until a font is set or deserialized; only this instance's own font is disposed.
        /// </summary>
        private Font font;
        private Color? color = null;

        /// <summary>
        /// Reused by every marker call and cleared each time, so no text carries over between
        /// labels.
        /// </summary>
        private readonly StringBuilder strBuilder = new StringBuilder();

        private Color getDefaultColor()
        {
            return DefaultValues.PlotColor;
        }

        protected override void OnInit()
        {
            // TextColor is read once here, so the output line takes the color that is set at init,
            // or the default color if none is set.
            Add(new OutputDescriptor(this.TextColor, "Performance"));
            IsOverlay = false;
        }

        /// <summary>
        /// Asks for the daily bars that the performance refers to (USED_TIME_FRAME, as the time frame requirement says).
        /// </summary>
        protected override void OnBarsRequirements()
        {
            Add(USED_TIME_FRAME);
        }

        /// <summary>
        /// The close against the reference: the open of the day DaysAgo days before this bar's day, or the close of
        /// the day before that one; in points, ticks, percent or the instrument's currency.
        /// </summary>
        protected override void OnCalculate()
        {
            // Example with DaysAgo 1, where bars 8 to 10 share today's date and bars 5 to 7 share
            // yesterday's. The while loop moves from 10 to 8. Since days 0 is not 1, the index
            // steps to 7, then the while loop moves it to 5 and the loop breaks. The reference is
            // then the open of bar 5, or the close of bar 4.
            int dayStart = ProcessingBarIndex;
            for (int days = 0; ; days++)
            {
                while (dayStart > 0 && Bars.GetTime(dayStart).Date == Bars.GetTime(dayStart - 1).Date)
                    dayStart--;
                // When the history runs out, the walk stops at bar 0 even if fewer than DaysAgo
                // days were passed.
                if (days == DaysAgo || dayStart == 0)
                    break;
                dayStart--;
            }
            double reference;
            if (Reference == DailyPerformanceReference.Open)
                reference = Bars.GetOpen(dayStart);
            else if (dayStart > 0)
                reference = Bars.GetClose(dayStart - 1);
            else
                return;
            double points = Close[0] - reference;
            switch (Mode)
            {
                case DailyPerformanceCalculationMode.Ticks:
                    // Ticks need a positive tick size, otherwise no value is set. Example: 2.5
                    // points with a tick size of 0.25 gives 10.
                    if (Bars.Instrument == null || Bars.Instrument.TickSize <= 0) return;
                    Outputs[0].Set(Math.Round(points / Bars.Instrument.TickSize));
                    break;
                case DailyPerformanceCalculationMode.Percent:
                    // A zero reference would divide by zero, so that bar gets no value. Example:
                    // reference 200 and close 203 give 1.5.
                    if (reference == 0) return;
                    Outputs[0].Set(100 * points / reference);
                    break;
                case DailyPerformanceCalculationMode.Currency:
                    if (Bars.Instrument == null) return;
                    // The point distance is scaled by the instrument's value of one point.
                    Outputs[0].Set(points * Bars.Instrument.PointValue);
                    break;
                default:
                    Outputs[0].Set(points);
                    break;
            }
        }

        protected override void OnDispose()
        {
            if (this.font != null)
                this.font.Dispose();
        }

        protected override string FormatPrice4Marker(double price, double max, double min)
        {
            // The marker shows the value with its unit.
            strBuilder.Clear();
            // Ticks are whole numbers and the other units get two decimals. Points and currency
            // get no suffix, so 1.5 in percent reads "1.50 %".
            strBuilder.Append(Mode == DailyPerformanceCalculationMode.Ticks ? price.ToString("0") : price.ToString("0.00"));
            if (Mode == DailyPerformanceCalculationMode.Percent)
                strBuilder.Append(" %");
            else if (Mode == DailyPerformanceCalculationMode.Ticks)
                strBuilder.Append(" ticks");
            return strBuilder.ToString();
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
                this.reference = value;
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
                this.mode = value;
            }
        }

        [DisplayName("Days ago")]
        [InputParameter]
        [Description("Number of days ago.")]
        public int DaysAgo
        {
            get
            {
                return this.daysAgo;
            }
            set
            {
                this.daysAgo = value;
            }
        }

        [DisplayName("1 Show in chart")]
        [Description("Show in chart")]
        public bool Show
        {
            get
            {
                return this.show;
            }
            set
            {
                this.show = value;
            }
        }

        #region serialization properties

        [Browsable(false)]
        public string FontSerialize
        {
            get
            {
                // TextFont is written rather than the field, so an unset font is stored as the
                // default font.
                return SerializableFont.ToString(this.TextFont);
            }
            set
            {
                this.font = SerializableFont.FromString(value);
            }
        }

        [DisplayName("2 Font")]
        [Description("Font")]
        [XmlIgnore()]
        public Font TextFont
        {
            get
            {
                // The shared static font is only returned here and is never disposed, because
                // OnDispose checks the field.
                return this.font ?? NORMAL_FONT;
            }
            set
            {
                this.font = value;
            }
        }

        [Browsable(false)]
        public string ColorSerialize
        {
            get
            {
                // As with the font, an unset color is stored as its resolved default.
                return SerializableColor.ToString(this.TextColor);
            }
            set
            {
                this.color = SerializableColor.FromString(value);
            }
        }

        [Description("TextColor")]
        [XmlIgnore()]
        [DisplayName("3 Color")]
        public Color TextColor
        {
            get
            {
                // With no color set, the platform's default plot color is used.
                return this.color ?? this.getDefaultColor();
            }

            set
            {
                this.color = value;
            }
        }

        #endregion

        #endregion
    }
}
