/*
 * Marks bars where the low holds at or above the previous low (Long) or the high holds at or below
 * the previous high (Short). Each marked bar gets a dot below the low or above the high, offset by
 * the candle body times RangeMultiplier. OnInit fixes the dot colour from the direction.
 * OnBarsRequirements may request a higher time frame from a fixed list, indexed by TimeFrameNumber
 * plus TimeFramesAboveCurrent. OnCalculate runs per bar: it first sets a per-bar flag field, then
 * writes the output when the flag holds. IsFalling and IsRising test strict runs in any series.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// A mechanical description of a free ride.
/// </summary>

namespace ValbeZa.Custom
{
    [Description("Scans for intersecting LocationPoints in current and upper timeframes.")]
    [DisplayName("LocationPointFreeRide")]

    public class LocationPointFreeRide : LicensedIndicatorBase
    {
        //general
        public enum FreeRideDirection
        {
            Long = 0,
            Short = 1
        }

        private static readonly string _prop_space_name = "LocationpointPackage";

        /// <summary>
        /// One plot of points, in the colour of the direction looked for.
        /// </summary>
        protected override void OnInit()
        {
            IsOverlay = true;
            // The colour is chosen once at init; an empty colour setting falls back to green for
            // Long and red for Short.
            Color color = Direction == FreeRideDirection.Long ? BackgroundColorLong : BackgroundColorShort;
            if (color.IsEmpty)
                color = Direction == FreeRideDirection.Long ? Color.Green : Color.Red;
            Add(new OutputDescriptor(color, OutputSerieDrawStyle.Dot, "IsFreeRide"));
        }

        #region Packages

        public override bool IsReleased()
        {
            // Release is decided by the base class, with a check that selects the location point
            // flag.
            return IsReleased(lv => lv.IsLocationPoint);
        }

        #endregion

        /// <summary>
        /// The time frame TimeFramesAboveCurrent steps above the chart's (TimeFrameNumber in
        /// TimeFrameDescOrder), when one is chosen.
        /// </summary>
        protected override void OnBarsRequirements()
        {
            // E.g. TimeFrameNumber 1 ("5 Min") and TimeFramesAboveCurrent 2 give index 3, "30
            // Min". Zero or less requests nothing, and an index outside the list yields null, so
            // nothing is added.
            ITimeFrame upper = TimeFramesAboveCurrent > 0 ? GetNextTimeFrame(TimeFrameNumber + TimeFramesAboveCurrent) : null;
            if (upper != null)
                Add(upper);
        }

        /// <summary>
        /// Nine frames from shortest to longest, so a higher index is always a longer frame.
        /// </summary>
        private static readonly ITimeFrame[] TimeFrameDescOrder = new TimeFrame[] {new TimeFrame("1 Min"), new TimeFrame("5 Min"), new TimeFrame("15 Min"), new TimeFrame("30 Min"), new TimeFrame("1 Hour"), new TimeFrame("4 Hour"), new TimeFrame("1 Day"), new TimeFrame("1 Week"), new TimeFrame("1 Month") };

        #region Tools

        /// <summary>
        /// The int overloads are chosen for the literal 0 and for int counts; they compare the same
        /// way as the double ones.
        /// </summary>
        private bool GreaterMath(double a, int b)
        {
            return (a > b) ? true : false;
        }

        private bool LessMath(double a, int b)
        {
            return (a < b) ? true : false;
        }

        protected override void OnCalculate()
        {
            //at least two bars are needed to compare the current with the previous bar
            if (ProcessingBarIndex < 1)
            {
                return;
            }

            // Reset on every bar so a flag from the previous bar never carries over.
            lowerHigherThisBar = false;
            if (Direction == FreeRideDirection.Long)
            {
                // Long requires a positive low not below the previous low: lows 99 then 100 set
                // the flag, lows 101 then 100 do not.
                lowerHigherThisBar = ((GreaterMath(Low[0], 0)) && (Low[0] >= Low[1]));
            }
            if (Direction == FreeRideDirection.Short)
            {
                lowerHigherThisBar = ((GreaterMath(High[0], 0)) && (High[0] <= High[1]));
            }

            #region Set Bar - if requirements are fullfilled

            if (lowerHigherThisBar)
            {
                //range of candle
                double valueRange = Math.Abs(Open[0] - Close[0]);

                // E.g. open 100, close 103 and a multiplier of 0.5 give 1.5, so a Long dot sits
                // 1.5 below the low.
                valueRange = valueRange * RangeMultiplier;

                if (Direction == FreeRideDirection.Long)
                {
                    // This bar's output is written only when the flag holds.
                    IsFreeRide.Set(Low[0] - valueRange);
                }
                if (Direction == FreeRideDirection.Short)
                {
                    IsFreeRide.Set(High[0] + valueRange);
                }
            }

            #endregion
        }

        //returns the TimeFrame by the number
        protected ITimeFrame GetNextTimeFrame(int next)
        {
            // Indexes outside the list return null, which OnBarsRequirements treats as no extra
            // frame.
            if (next < 0 || next >= TimeFrameDescOrder.Length)
            {
                return null;
            }
            return TimeFrameDescOrder[next];
        }

        private bool GreaterMath(double a, double b)
        {
            return (a > b) ? true : false;
        }

        private bool LessMath(double a, double b)
        {
            return (a < b) ? true : false;
        }

        /// <summary>
        /// Returns true when each value from barsAgo on is strictly below the older one behind it,
        /// e.g. barsAgo 0 and barsBack 3 check [0]&lt;[1], [1]&lt;[2] and [2]&lt;[3]. Stopping i
        /// before ProcessingBarIndex keeps i + 1 within the processed bars. barsBack 0 returns
        /// true, and a negative barsBack returns false.
        /// </summary>
        protected bool IsFalling(IDataSeries dataSeries, int barsAgo, int barsBack)
        {

            if (!LessMath(barsBack,0))
            {
                for (int i = barsAgo; i < barsAgo + barsBack && i < ProcessingBarIndex; i++)
                {
                    if (GreaterMath(barsBack, 0) && dataSeries[i] >= dataSeries[i + 1])
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // barsBack was negative, so the return value is false
                return false;
            }
        }

        /// <summary>
        /// The mirror of IsFalling: each value must be strictly above the older one behind it, with
        /// the same bounds and the same results for zero and negative barsBack.
        /// </summary>
        protected bool IsRising(IDataSeries dataSeries, int barsAgo, int barsBack)
        {

            if (!LessMath(barsBack, 0))
            {
                for (int i = barsAgo; i < barsAgo + barsBack && i < ProcessingBarIndex; i++)
                {
                    if (GreaterMath(barsBack, 0) && dataSeries[i] <= dataSeries[i + 1])
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // barsBack was negative, so the return value is false
                return false;
            }
        }

        #endregion
  

        public override void Dispose()
        {


            base.Dispose();
        }

        public override object Clone()
        {
            // MemberwiseClone copies fields shallowly, so reference-type fields point to the same
            // objects; only the id is replaced, so the copy can be told apart.
            var clone = (LocationPointFreeRide)MemberwiseClone();
            clone.IndicatorId = Guid.NewGuid();

            return clone;
        }


        #region properties

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries IsFreeRide
        {
            get { return Outputs[0]; }
        }


        [InputParameter]
        public FreeRideDirection Direction
        {
            get;

            set;
        }

        
        [InputParameter]
        public double RangeMultiplier
        {
            get;

            set;
        }

        [InputParameter]
        public int TimeFrameNumber
        {
            get;

            set;
        }

        [InputParameter]
        public bool CheckBBWidth
        {
            get;

            set;
        }


        [InputParameter]
        [Description("Only for the calculation of the Range of the last bar. When \"None\" is selected, the current TimeFrame will be used.")]
        public int TimeFramesAboveCurrent
        {
            get;

            set;
        }

        [Category("Plots")]
        public bool Colorize { get; set; }

        [Description("Select Color for the long arrows.")]
        [Category("Plots")]
        public Color BackgroundColorLong { get; set; }

        /// <summary>
        /// Token to save the selection in the chart.
        /// </summary>
        [Browsable(false)]
        public string ArrowLongColorSerialize
        {
            // Saves and restores the Long colour in string form.
            get { return SerializableColor.ToString(BackgroundColorLong); }
            set { BackgroundColorLong = SerializableColor.FromString(value); }
        }

        [Category("Plots")]
        [Description("Select Color for the short arrows.")]
        public Color BackgroundColorShort { get; set; }

        /// <summary>
        /// Token to save the selection in the chart.
        /// </summary>
        [Browsable(false)]
        public string ArrowShortColorSerialize
        {
            // Saves and restores the Short colour in string form.
            get { return SerializableColor.ToString(BackgroundColorShort); }
            set { BackgroundColorShort = SerializableColor.FromString(value); }
        }

        [Category("Plots")]
        [DisplayName("BBWidthBackgroundColor")]
        public Color BackgroundColorBBWidth { get; set; }
        /// <summary>
        /// Token to save the selection in the chart.
        /// </summary>
        [Browsable(false)]
        public string BackgroundColorBBWidthSerialize
        {
            // Saves and restores the BBWidth colour in string form.
            get { return SerializableColor.ToString(BackgroundColorBBWidth); }
            set { BackgroundColorBBWidth = SerializableColor.FromString(value); }
        }


        [Browsable(false)]
        public Guid IndicatorId { get; set; }

        /// <summary>
        /// Written at the start of each OnCalculate and read only within that same call.
        /// </summary>
        private bool lowerHigherThisBar = false;

        #endregion

    }
}
