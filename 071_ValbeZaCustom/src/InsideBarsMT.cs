/*
 * Marks runs of inside bars. When a bar stays within the previous bar's range, widened by a
 * tolerance, that previous bar becomes the outside bar, and later bars count as inside bars while
 * they stay within its range. Each run is drawn as a filled rectangle with a dashed border, from
 * the outside bar to the latest inside bar. OnCalculate keeps the run's state in fields that
 * OnStart resets. It writes flags and range levels into six data series that read-only properties
 * expose. GetToleranceInPrice turns the tolerance setting into a price distance on each bar.
 * Nothing is computed unless the licence includes the MT package.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Inside Bars "Markttechnik" V4
    /// Does not contain any strategy logic. Job is to encapsulate series and indicator specific methods
    /// </summary>
    [Description("Inside Bars \"Markttechnik\" V4")]
    public class InsideBarsMT : LicensedIndicatorBase
    {
        private Color BorderColor_;
        private DashStyle BorderLineStyle_;
        private Color MarkerColor_;
        /// <summary>
        /// Fill opacity in percent. OnCalculate maps it to an alpha value from 0 to 255 and clamps
        /// it.
        /// </summary>
        private int Opacity_;
        private InsideBarsMTToleranceUnit ToleranceUnit_;
        private double ToleranceValue_;
        /// <summary>
        /// Per-bar outputs. isInsideBar and isOutsideBar hold 1 on the marked bars, and the other
        /// four hold the current and previous outside-bar range on each inside bar.
        /// </summary>
        private DataSeries isInsideBar;
        private DataSeries isOutsideBar;
        private DataSeries outsideBarHigh;
        private DataSeries outsideBarLow;
        private DataSeries highBeforeOutsideBar;
        private DataSeries lowBeforeOutsideBar;

        [Description("Background color of Inside bars.")]
        [XmlIgnore()]
        [DisplayName("Color"), Category("Visual Parameters")]
        public Color MarkerColor
        {
            get
            {
                return MarkerColor_;
            }

            set
            {
                MarkerColor_ = value;
            }
        }
        #region Dummy
        [Browsable(false)]
        public string MarkerColorUpSerialize
        {
            get { return SerializableColor.ToString(MarkerColor_); }
            // Persisted form of MarkerColor, which is not serialized itself.
            set { MarkerColor_ = SerializableColor.FromString(value); }
        }
        #endregion Dummy

        [DisplayName("Border color"), Category("Visual Parameters"), Description("Border color of Inside bars."), XmlIgnore()]
        public Color BorderColor
        {
            get
            {
                return BorderColor_;
            }

            set
            {
                BorderColor_ = value;
            }
        }
        #region Dummy
        [Browsable(false)]
        public string BorderColorUpSerialize
        {
            get { return SerializableColor.ToString(BorderColor_); }
            set { BorderColor_ = SerializableColor.FromString(value); }
        }
        #endregion Dummy
        [DisplayName("Border style"), Category("Visual Parameters"), Description("Border line style of Inside bars.")]
        public DashStyle BorderLineStyle
        {
            get
            {
                return BorderLineStyle_;
            }

            set
            {
                BorderLineStyle_ = value;
            }
        }

        [DisplayName("Opacity"), Description("Opacity of background color."), Category("Visual Parameters")]
        public int Opacity
        {
            get
            {
                return Opacity_;
            }

            set
            {
                Opacity_ = value;
            }
        }

        /// <summary>
        /// The current outside bar's range. Both at 0 means no outside bar has been found yet.
        /// </summary>
        private double rangeHigh;
        private double rangeLow;
        /// <summary>
        /// The range of the outside bar before the current one. It stays 0 until a second run
        /// begins.
        /// </summary>
        private double previousRangeHigh;
        private double previousRangeLow;
        /// <summary>
        /// Number of inside bars in the current run. Any value above 0 means a run is active.
        /// </summary>
        private int insideBarCount;
        /// <summary>
        /// A fixed pattern of 2 units drawn and 10 units blank for every border.
        /// </summary>
        private static readonly float[] dashPattern = new float[] { 2.0F, 10.0F };
        private double toleranceInPrice;

        [InputParameter]
        [Description("Tolerance unit: ticks, points, percent or ATR")]
        [DisplayName("Tolerance unit")]
        public InsideBarsMTToleranceUnit ToleranceUnit
        {
            get
            {
                return ToleranceUnit_;
            }

            set
            {
                ToleranceUnit_ = value;
            }
        }

        [InputParameter]
        [Description("Tolerance value")]
        [DisplayName("Tolerance value")]
        public double ToleranceValue
        {
            get
            {
                return ToleranceValue_;
            }

            set
            {
                ToleranceValue_ = value;
            }
        }
        #region Init/Load
        public InsideBarsMT()
            : base()
        {

        }

        protected override void OnInit()
        {
            // All six series are created per instance and filled only on bars that OnCalculate
            // marks.
            isInsideBar = new DataSeries(this);
            isOutsideBar = new DataSeries(this);
            outsideBarHigh = new DataSeries(this);
            outsideBarLow = new DataSeries(this);
            highBeforeOutsideBar = new DataSeries(this);
            lowBeforeOutsideBar = new DataSeries(this);
        }

        /// <summary>
        /// "Markttechnik" indicators come with the MT package of the licence.
        /// </summary>
        private bool IsLicensed()
        {
            return IsReleased(lv => lv.IsMTPackage);
        }

        /// <summary>
        /// No outside bar is in effect when the calculation starts.
        /// </summary>
        protected override void OnStart()
        {
            // Without this reset, a recalculation would carry the last run's range into the first
            // bars.
            rangeHigh = rangeLow = previousRangeHigh = previousRangeLow = 0;
            insideBarCount = 0;
        }
        #endregion Init/Load

        public override bool IsReleased()
        {
            return IsLicensed();
        }

        #region Calculate
        protected override void OnCalculate()
        {
            // Without the MT package, no series are written and no rectangles are drawn.
            if (!IsLicensed())
            {
                return;
            }

            // Bar 0 has no previous bar to compare against.
            if (ProcessingBarIndex <= 0)
            {
                return;
            }

            // A bar inside the last bar's range (exceeding it by at most the tolerance) makes the last bar an outside
            // bar; the bars after it that stay inside its range are inside bars, until one breaks out. The range of
            // the outside bar before it is kept as the high and low before the outside bar.
            toleranceInPrice = GetToleranceInPrice();
            bool active = insideBarCount > 0;
            // This enters when no run is active or the bar breaks out of the run's range. Example
            // with tolerance 0: range 110/90 and a bar with high 112 leave the run.
            if (!(active && High[0] <= rangeHigh + toleranceInPrice && Low[0] >= rangeLow - toleranceInPrice))
            {
                // A bar reaching beyond the previous bar (by more than the tolerance) ends any run
                // and starts no new one.
                if (High[0] > High[1] + toleranceInPrice || Low[0] < Low[1] - toleranceInPrice)
                {
                    insideBarCount = 0;
                    return;
                }
                // Only a real earlier range is kept as "before", so the first run leaves the
                // previous levels at 0.
                if (rangeHigh != 0 || rangeLow != 0)
                {
                    previousRangeHigh = rangeHigh;
                    previousRangeLow = rangeLow;
                }
                rangeHigh = High[1];
                rangeLow = Low[1];
                insideBarCount = 0;
                // The outside bar is one back, so its flag and levels are written at offset 1.
                isOutsideBar.Set(1, 1);
                outsideBarHigh.Set(1, rangeHigh);
                outsideBarLow.Set(1, rangeLow);
            }
            insideBarCount++;
            isInsideBar.Set(1);
            outsideBarHigh.Set(rangeHigh);
            outsideBarLow.Set(rangeLow);
            highBeforeOutsideBar.Set(previousRangeHigh);
            lowBeforeOutsideBar.Set(previousRangeLow);
            // start is the outside bar's index: a run of 3 inside bars ending at bar 50 starts at
            // bar 47. Using it in the name gives every bar of one run the same rectangle name.
            int start = ProcessingBarIndex - insideBarCount;
            IRectangle box = AddChartRectangle("InsideBarsMT" + start, true, Bars.GetTime(start), rangeHigh, Bars.GetTime(ProcessingBarIndex), rangeLow,
                BorderColor_, Color.FromArgb(Math.Max(0, Math.Min(255, Opacity_ * 255 / 100)), MarkerColor_), false);
            if (box != null)
                box.Pen = new Pen(BorderColor_) { DashStyle = BorderLineStyle_, DashPattern = dashPattern };
        }

        //calc real tolerance value from different types
        //and different markets
        private double GetToleranceInPrice()
        {
            double realTolVal = 0; //in price only

            //calc conversions
            switch (ToleranceUnit_)
            {
                case InsideBarsMTToleranceUnit.ATR:
                    break;

                case InsideBarsMTToleranceUnit.Percent:
                    {
                        double pLastclose = Bars.GetClose(ProcessingBarIndex - 1);
                        if (pLastclose == 0)//first bar checked
                        {
                            break;
                        }
                        // Percent of the previous close: close 200 with value 0.5 gives 1.0. A
                        // close of 0 leaves the tolerance at 0.
                        realTolVal = (pLastclose * ToleranceValue_) / 100;
                        break;
                    }
                case InsideBarsMTToleranceUnit.Points:
                    {
                        realTolVal = (High[0] - Low[0]) + ToleranceValue_;
                        break;
                    }

                default:
                // Ticks, and any unlisted unit: value times tick size, so 2 ticks of 0.25 give
                // 0.5.
                case InsideBarsMTToleranceUnit.Ticks:
                    {
                        realTolVal = ToleranceValue_ * (double)this.TickSize;
                        break;
                    }
            }

            return realTolVal;
        }
        #endregion Calculate

        #region Properties
        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries IsInsideBar
        {
            // Holds 1 on each inside bar.
            get { return isInsideBar; }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries IsOutsideBar
        {
            // Holds 1 on the bar that began a run. It is written one bar late, when the first
            // inside bar appears.
            get { return isOutsideBar; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries OutsideBarHigh
        {
            // The current outside bar's high, written on that bar and on each of its inside bars.
            get { return outsideBarHigh; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries OutsideBarLow
        {
            get { return outsideBarLow; }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries HighBeforeOutsideBar
        {
            // The range before the current outside bar. It is 0 until a second run has been seen.
            get { return highBeforeOutsideBar; }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries LowBeforeOutsideBar
        {
            get { return lowBeforeOutsideBar; }
        }
        #endregion
    }
}
