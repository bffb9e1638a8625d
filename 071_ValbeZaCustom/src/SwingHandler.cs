using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{
    [Description("Enter the description of your new custom indicator here")]


    public class SwingHandler : Swing
    {

        #region OnStartUp
        protected override void OnInit()
        {
            base.OnInit();
        }

        #endregion

        /// <summary>
        /// A swing that the bar Strength bars back makes joins the pending swings; one that the price has traded
        /// through since is pending no more.
        /// </summary>
        protected override void OnCalculate()
        {
            base.OnCalculate();
            if (Strength <= 0 || ProcessingBarIndex < 2 * Strength)
                return;
            int bar = ProcessingBarIndex - Strength;
            if (SwingHighBar(0, 1, Strength + 1) == Strength && (swingsHigh.Count == 0 || swingsHigh[swingsHigh.Count - 1].BarIndex != bar))
                swingsHigh.Add(new SwingPoint { BarIndex = bar, Value = High[Strength] });
            if (SwingLowBar(0, 1, Strength + 1) == Strength && (swingsLow.Count == 0 || swingsLow[swingsLow.Count - 1].BarIndex != bar))
                swingsLow.Add(new SwingPoint { BarIndex = bar, Value = Low[Strength] });
            swingsHigh.ForEach(s => s.IsPending = s.IsPending && !(s.BarIndex < bar && High[0] > s.Value));
            swingsLow.ForEach(s => s.IsPending = s.IsPending && !(s.BarIndex < bar && Low[0] < s.Value));
        }

        #region OnCalculate
        /// <summary>
        /// height low/high price ของ bar ที่ต้องการหา swings
        /// </summary>
        /// <param name="barsAgo">bar ที่ต้องการหา Swings</param>
        /// <param name="instance">จำนวน instance</param>
        /// <param name="lookBackPeriod">period ที่ต้องการ check swings</param>
        /// <param name="index">Swings index</param>
        /// <returns></returns>
        public double HighBarValue(int barsAgo, int instance, int lookBackPeriod, out int index)
        {
            // The search window is bars barsAgo to barsAgo+lookBackPeriod-1 back, capped at
            // ProcessingBarIndex, the oldest loaded bar. For example, barsAgo 2 and lookBackPeriod
            // 5 scan bars 2 to 6. High[barsAgo] is read before the cap applies, so barsAgo must
            // not exceed ProcessingBarIndex. The instance argument is not used.
            index = barsAgo;
            double highest = High[barsAgo];
            for (int i = barsAgo + 1; i < barsAgo + lookBackPeriod && i <= ProcessingBarIndex; i++)
            {
                // A strict comparison means that on equal highs the more recent bar keeps the
                // index.
                if (High[i] > highest)
                {
                    highest = High[i];
                    index = i;
                }
            }
            return highest;
        }

        /// <param name="barsAgo">bar ที่ต้องการหา Swings</param>
        /// <param name="instance">จำนวน instance</param>
        /// <param name="lookBackPeriod">period ที่ต้องการ check swings</param>
        /// <param name="index">Swings index</param>
        /// <returns></returns>
        public double LowBarValue(int barsAgo, int instance, int lookBackPeriod, out int index)
        {
            // This mirrors HighBarValue over Low: the same window and cap, with the more recent
            // bar winning ties.
            index = barsAgo;
            double lowest = Low[barsAgo];
            for (int i = barsAgo + 1; i < barsAgo + lookBackPeriod && i <= ProcessingBarIndex; i++)
            {
                if (Low[i] < lowest)
                {
                    lowest = Low[i];
                    index = i;
                }
            }
            return lowest;
        }
        #endregion

        #region FunctionGetSwing
        /// <summary>
        /// หา higherHigh ถ้า highest ยังไม่มากกว่าค่า high ให้ highest ขยับค่าต่อไป
        /// </summary>
        /// <param name="highValue"></param>
        /// <param name="barsAgo">bar ที่ต้องการหา Swings</param>
        /// <param name="lookBackPeriod">period ที่ต้องการ check swings</param>
        /// <param name="index">Swings index</param>
        /// <returns></returns>
        public double GetHigherHigh(double highValue, int barsAgo, int lookBackPeriod, out int index)
        {
            // This returns the first window maximum strictly above highValue. Each pass moves the
            // window further back, so such a high must exist in loaded history for the loop to
            // end.
            double highest = HighBarValue(barsAgo, 1, lookBackPeriod, out index);
            while (highest <= highValue)
            {
                // Restarting one bar past the found peak makes every pass move back. Restarting at
                // the peak itself could return the same bar again.
                barsAgo = index+1;
                highest = HighBarValue(barsAgo, 1, lookBackPeriod, out index);
            }
            return highest;
        }

        /// <summary>
        /// This reads High and walks back by window maxima until one is strictly below highValue.
        /// The next window starts one bar past the found bar.
        /// </summary>
        public double GetHigherLow(double highValue, int barsAgo, int lookBackPeriod, out int barIndex)
        {

            double highest = HighBarValue(barsAgo, 1, lookBackPeriod, out barIndex);
            while (highest >= highValue)
            {
                barsAgo = barIndex + 1;
                highest = HighBarValue(barsAgo, 1, lookBackPeriod, out barIndex);
            }
            return highest;
        }

        /// <summary>
        /// หา lowerHigh
        /// ถ้า lowest น้อยกว่าค่า low แล้วให้ lowest ขยับค่าต่อไป
        /// </summary>
        /// <param name="lowValue"></param>
        /// <param name="barsAgo">bar ที่ต้องการหา Swings</param>
        /// <param name="lookBackPeriod">period ที่ต้องการ check swings</param>
        /// <param name="index">Swings index</param>
        /// <returns></returns>
        public double GetLowerHigh(double lowValue, int barsAgo, int lookBackPeriod, out int index)
        {
            // This reads Low and returns the first window minimum strictly above lowValue. The
            // next window starts one bar past the found bar.
            double lowest = LowBarValue(barsAgo, 1, lookBackPeriod, out index);

            while (lowest <= lowValue)
            {
                barsAgo = index + 1;
                lowest = LowBarValue(barsAgo, 1, lookBackPeriod, out index);
            }

            return lowest;
        }

        /// <summary>
        /// หา lowerLow
        /// ถ้า lowest มากกว่าค่า low แล้วให้ lowest ขยับค่าต่อไป
        /// </summary>
        /// <param name="lowValue"></param>
        /// <param name="barsAgo">bar ที่ต้องการหา Swings</param>
        /// <param name="lookBackPeriod">period ที่ต้องการ check swings</param>
        /// <param name="index">Swings index</param>
        /// <returns></returns>
        public double GetLowerLow(double lowValue, int barsAgo, int lookBackPeriod, out int index)
        {
            // This returns the first window minimum strictly below lowValue.
            double lowest = LowBarValue(barsAgo, 1, lookBackPeriod, out index);

            while (lowest >= lowValue)
            {
                barsAgo = index + 1;
                lowest = LowBarValue(barsAgo, 1, lookBackPeriod, out index);
            }

            return lowest;
        }
        #endregion

        #region GetNextPivot
        /// <summary>
        /// startValue stays fixed while the search keeps moving back past higher highs that exceed
        /// it by minDistance or more. With start 100 and minDistance 2, a 103 is skipped and a
        /// later 101.5 is returned.
        /// </summary>
        public double GetNextHigherHighPivot(double startValue, double minDistance, int barsAgo, int lookBackPeriod, out int barIndex)
        {
            double high = GetHigherHigh(startValue, barsAgo, lookBackPeriod, out barIndex);

            while (high - startValue >= minDistance)
            {
                barsAgo = barIndex + 1;
                high = GetHigherHigh(startValue, barsAgo, lookBackPeriod, out barIndex);
            }

            return high;
        }
        /// <summary>
        /// This keeps searching while the low is at least minDistance under startValue. With start
        /// 100 and minDistance 2, a 97 is skipped and a later 99 is returned.
        /// </summary>
        public double GetNextLowerLowPivot(double startValue, double minDistance, int barsAgo, int lookBackPeriod, out int barIndex)
        {
            double low = GetLowerLow(startValue, barsAgo, lookBackPeriod, out barIndex);

            while (startValue - low >= minDistance)
            {
                barsAgo = barIndex + 1;
                low = GetLowerLow(startValue, barsAgo, lookBackPeriod, out barIndex);
            }

            return low;
        }

        /// <summary>
        /// This keeps going while the GetHigherLow result is at least minDistance above startValue.
        /// </summary>
        public double GetNextHigherLowPivot(double startValue, double minDistance, int barsAgo, int lookBackPeriod, out int barIndex)
        {
            double low = GetHigherLow(startValue, barsAgo, lookBackPeriod, out barIndex);

            while (low - startValue >= minDistance)
            {
                barsAgo = barIndex + 1;
                low = GetHigherLow(startValue, barsAgo, lookBackPeriod, out barIndex);
            }

            return low;
        }

        /// <summary>
        /// This keeps going while the GetLowerHigh result is at least minDistance below startValue.
        /// </summary>
        public double GetNextLowerHighPivot(double startValue, double minDistance, int barsAgo, int lookBackPeriod, out int barIndex)
        {
            double high = GetLowerHigh(startValue, barsAgo, lookBackPeriod, out barIndex);

            while (startValue - high >= minDistance)
            {
                barsAgo = barIndex + 1;
                high = GetLowerHigh(startValue, barsAgo, lookBackPeriod, out barIndex);
            }

            return high;
        }
        #endregion

        #region GetRange
        // GetLowestLowInPriceRange
        public double GetLowestLowInPriceRange(double upperRange, double lowerRange, double tickSize, int barsAgo, int lookBackPeriod, out int barIndex)
        {
            // The out parameter must be assigned on every path. It stays 0 together with a return
            // of 0 when nothing matches.
            barIndex = 0;

            // The swap lets callers pass the two bounds in either order.
            if (upperRange < lowerRange)
            {
                double temp = upperRange;
                upperRange = lowerRange;
                lowerRange = temp;
            }

            // lookBackPeriod serves both as the last start offset and as the window length. Each
            // start offset tests its window minimum.
            for (int x = barsAgo; x <= lookBackPeriod; x++)
            {
                double low = LowBarValue(x, 1, lookBackPeriod, out barIndex);
                // The band is widened by tickSize on both sides. With bounds 99 and 101 and
                // tickSize 0.25, a low of 98.8 passes because 98.8+0.25 is at least 99.
                if (low + tickSize >= lowerRange && low - tickSize <= upperRange)
                    return low;
            }

            // A return of 0 signals that no low was found in the range.
            return 0;
        }

        // GetHighestHighInPriceRange
        public double GetHighestHighInPriceRange(double lowerRange, double upperRange, double tickSize, int barsAgo, int lookBackPeriod, out int barIndex)
        {
            barIndex = 0;

            if (upperRange < lowerRange)
            {
                double temp = upperRange;
                upperRange = lowerRange;
                lowerRange = temp;
            }

            for (int x = barsAgo; x <= lookBackPeriod; x++)
            {
                double high = HighBarValue(x, 1, lookBackPeriod, out barIndex);
                // This uses the same tickSize tolerance on both sides as the low search.
                if (high + tickSize >= lowerRange && high - tickSize <= upperRange)
                    return high;
            }

            return 0;
        }
        #endregion

        #region OtherProperties
        /// <summary>
        /// This is separate from the inherited Strength input.
        /// </summary>
        [Description("Number of bars required on each side of the swing point.")]
        [InputParameter]
        public int Sensibility
        {
            get { return _sensibility; }
            set { _sensibility = value; }
        }
        private int _sensibility;
        #endregion

        #region PendingSwings
        /// <summary>
        /// A swing point: its bar, its price and whether price has not yet traded through it.
        /// </summary>
        public class SwingPoint
        {
            public int BarIndex;
            public double Value;
            public bool IsPending = true;
        }

        public readonly List<SwingPoint> swingsHigh = new List<SwingPoint>();
        public readonly List<SwingPoint> swingsLow = new List<SwingPoint>();

        /// <summary>
        /// Index in swingsLow of the highest swing low below price (only pending ones when
        /// pendingOnly), or -1 when there is none.
        /// </summary>
        public int getNearestInPendingSwingLow(double price, bool pendingOnly)
        {
            int index = -1;
            for (int i = 0; i < swingsLow.Count; i++)
            {
                if ((!pendingOnly || swingsLow[i].IsPending) && swingsLow[i].Value < price && (index == -1 || swingsLow[i].Value > swingsLow[index].Value))
                    index = i;
            }
            return index;
        }

        /// <summary>
        /// Index in swingsHigh of the lowest swing high above price (only pending ones when
        /// pendingOnly), or -1 when there is none.
        /// </summary>
        public int getNearestInPendingSwingHigh(double price, bool pendingOnly)
        {
            int index = -1;
            for (int i = 0; i < swingsHigh.Count; i++)
            {
                if ((!pendingOnly || swingsHigh[i].IsPending) && swingsHigh[i].Value > price && (index == -1 || swingsHigh[i].Value < swingsHigh[index].Value))
                    index = i;
            }
            return index;
        }
        #endregion

        #region swingHandler
        [Browsable(false), XmlIgnore()]
        [DisplayName("SwingHandler high")]
        public DataSeries SwingHandlerHigh { get { return null; } }

        [Browsable(false), XmlIgnore()]
        [DisplayName("SwingHandler low")]
        public DataSeries SwingHandlerLow { get { return null; } }
        #endregion

    }
}
