using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

/// <summary>
/// Description: Climatic Distance Indicator to import in ValbeZa
/// Location Point Trading system
/// 
/// This indicator is used in the Location Point Trading system.
/// It calculates the median course of the current and historical candle at a distance to the simple moving average (SMA) of the last 20 periods.
/// Additionally, it also measures the average course deviation within the last 80 periods.
/// If the median course exceeds the top or bottom course deviation,
/// the market is deemed climactic, and this influences the trading decisions made in Location Point Trading.
///
/// Version: 1.0
/// Updated: 12/10/2021
/// </summary>

namespace ValbeZa.Custom
{
    [Description("The Climactic Distance indicator was invented and developed by Jonas Feldmann, CEO of Feldmann Trading GmbH and founder of feldmann-trading.example. This indicator is used in the Location Point Trading system. It calculates the median course of the current and historical candle at a distance to the simple moving average (SMA) of the last 20 periods. Additionally, it also measures the average course deviation within the last 80 periods. If the median course exceeds the top or bottom course deviation, the market is deemed climactic, and this influences the trading decisions made in Location Point Trading.")]
    public class ClimacticDistance : Indicator
    {
		/// <summary>
		/// False until the first OnCalculate call, which takes the backfill branch; every later
		/// call works only on the latest closed bar.
		/// </summary>
		protected bool IsInitialized;
        #region Methods

        protected override void OnInit()
        {
            IsInitialized = false;

            // Output order fixes the indexes used by the properties below: Distance is Outputs[0],
            // Upper 1, Lower 2, MovingAverage 3. Reordering these calls remaps those properties.
            Add(new OutputDescriptor(new Pen(Color.Transparent, 1), "Distance")); // Used for coloring and text only, not plotting
            Add(new OutputDescriptor(new Pen(Color.Transparent, 1), "Upper")); // Used for coloring and text only, not plotting
            Add(new OutputDescriptor(new Pen(Color.Transparent, 1), "Lower")); // Used for coloring and text only, not plotting
            Add(new OutputDescriptor(new Pen(Color.Transparent, 1), "MovingAverage")); // Used for coloring and text only, not plotting
            
            // With closed-bar calculation, barsAgo 0 is the last completed bar, so values do not
            // change while a bar is still forming.
            CalculateOnClosedBar = true;
        }

        protected override void OnCalculate()
        {
            if (IsInitialized == false)
            {
                // Set before the backfill so that a second call never repeats it.
                IsInitialized = true;
                List<double> testerList = new List<double>(Bars.Count);
     
                for (int i = 0; i < Bars.Count; i++)
                {
                    var barsAgo = (Bars.Count - 1) - i;
                    PerformClimaticDistance(barsAgo);
                }
            }
            else
            {
                PerformClimaticDistance(0);
            }

        }

        public void PerformClimaticDistance(int barsAgo)
        {
            // Needs at least 80 bars and at least SMAPeriod bars, the same minimum that
            // GetRequiredBarsCount reports. With fewer bars, all four outputs are zeroed for the
            // current bar.
            if (Count >= 80 && Count >= SMAPeriod)
            {
                // The indexed Set calls address bars by barsAgo, as the reads do.
                Distance.Set(barsAgo, Close[barsAgo] - CalculateMovingAverage(barsAgo));
                //Calculate the Upper and Lower

                var windowUpper = new UniqueSortedList();
                var windowLower = new UniqueSortedList();

                // Each pass stores the distance at offsets +i and -i, where the newer bar exists, and
                // feeds those values into the windows. With ThresholdPercent 3 the window spans barsAgo-2 to barsAgo+2,
                // and i = 0 adds the centre bar twice.
                for (int i = 0; i < ThresholdPercent; i++)
                {
                    SetDistance(barsAgo + i, Close[barsAgo + i] - CalculateMovingAverage(barsAgo + i));

                    windowUpper.Add(GetDistance()[barsAgo + i]);
                    windowLower.Add(GetDistance()[barsAgo + i]);

                    if (barsAgo - i >= 0)
                    {
                        SetDistance(barsAgo - i, Close[barsAgo - i] - CalculateMovingAverage(barsAgo - i));
                        windowUpper.Add(GetDistance()[barsAgo - i]);
                        windowLower.Add(GetDistance()[barsAgo - i]);
                    }
                }

                // Each band is the average of its window and is stored at the same bar as the
                // distance.
                SetUpper(barsAgo, windowUpper.ToArray().Average());
                SetLower(barsAgo, windowLower.ToArray().Average());
            }
            else
            {
                // A zero Upper for these bars makes IsClimacticHigh return false during warm-up.
                Distance.Set(0);
                Upper.Set(0);
                Lower.Set(0);
                MovingAverage.Set(0);
            }
        }

        /// <summary>
        /// True if either side triggers; the high side is checked first.
        /// </summary>
        public bool IsClimactic(int barsAgo)
        {
            //bearish
            if (IsClimacticHigh(barsAgo) == true)
            {
                return true;
            }

            // bullish
            if (IsClimacticLow(barsAgo) == true)
            {
                return true;
            }

            return false;
        }

        public bool IsClimacticHigh(int barsAgo)
        {
            // A non-positive Upper means no band exists yet, so the bar never counts as a
            // climactic high.
            if (GetUpper(barsAgo) <= 0)
            {
                return false;
            } else
            {
                return Distance[barsAgo] > GetUpper(barsAgo);
            }
        }

        public bool IsClimacticLow(int barsAgo)
        {
            // Only a distance of zero or below, meaning the close is at or under the average, can
            // count as climactic low.
            if (Distance[barsAgo] > 0)
            {
                return false;
            } else
            {
                // Both are negated so they compare as positive magnitudes, e.g. Distance -6
                // and Lower -5 gives 6 > 5, which is true.
                return -1 * Distance[barsAgo] > -1 * GetLower(barsAgo);
            } 
        }

        private double CalculateMovingAverage(int barsAgo)
        {
            int period = Math.Min(SMAPeriod, ProcessingBarIndex + 1 - barsAgo);
            double sum = 0;
            for (int j = 0; j < period; j++)
            {
                sum += Close[barsAgo + j];
            }
            double value = period > 0 ? sum / period : 0;
            MovingAverage.Set(barsAgo, value);
            return value;
        }

        private void SetDistance(int index, double value)
        {
            Distance.Set(index, value);
        }

        public double GetDistance(int barsAgo)
        {
            return Distance.GetValue(barsAgo);
        }

        public DataSeries GetDistance()
        {
            return Distance;
        }

        private void SetUpper(int index, double value)
        {
            Upper.Set(index, value);
        }

        public double GetUpper(int barsAgo)
        {
            return Upper.GetValue(barsAgo);
        }


        private void SetLower(int index, double value)
        {
            Lower.Set(index, value);
        }

        public double GetLower(int barsAgo)
        {
            return Lower.GetValue(barsAgo);
        }

        /// <summary>
        /// Minimum history the platform supplies, e.g. SMAPeriod 20 gives 80 and SMAPeriod 120
        /// gives 120.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return Math.Max(SMAPeriod, 80);
        }
        #endregion

        #region Properties

        [XmlIgnore]
        [Browsable(false)]
        public DataSeries Distance
        {
            get
            {
                return Outputs[0];
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public DataSeries MovingAverage
        {
            get
            {
                return Outputs[3];
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public DataSeries Upper
        {
            get
            {
                return Outputs[1];
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public DataSeries Lower
        {
            get
            {
                return Outputs[2];
            }
        }
        #region Parameters
        
        [InputParameter]
        public int SMAPeriod { get; set; }

        [InputParameter]
        public int ThresholdPercent { get; set; }

        [XmlIgnore()]
        [InputParameter]
        public Color ClimacticColor { get; set; }

        /// <summary>
        /// ClimacticColor is XmlIgnore; this string property carries it through XML settings as a
        /// SerializableColor round trip.
        /// </summary>
        [Browsable(false)]
        [Clonable(AllowAutoClone = false)]        
        public string XmlClimacticColor
        {
            get { return SerializableColor.ToString(ClimacticColor); }
            set { ClimacticColor = SerializableColor.FromString(value); }
        }
        #endregion
        #region Plots

        [XmlIgnore()]
        [Browsable(false)]
        public override double UpperRange
        {
            // Zero plot ranges are reported because the outputs are not drawn.
            get { return 0; }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public override double LowerRange
        {
            get
            {
                return 0;
            }
        }

        #endregion

        #endregion
    }
}
