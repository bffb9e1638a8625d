#region Using declarations
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.Linq;
using ValmeTor.PreferenceManager;
#endregion

namespace ValmeTor.Base
{
    public partial class ChartFormationHandler
    {

        #region Variables

        private double _threshold;

        private IInstrument _seriesInstrument;

        private int _barsBackEMABackMax;

        private Indicator _parent;

        #endregion

        #region Constructors

        /// <summary>
        /// The parent indicator supplies the EMA, SMA, HighestBar and LowestBar calculations used
        /// by the helper methods.
        /// </summary>
        public ChartFormationHandler(Indicator indicator)
        {
            _parent = indicator;
        }
        #endregion

        #region Initialize methods

        /// <summary>
        /// This stores the threshold and instrument for the handler. The recognition methods take
        /// their own thresholds as arguments and do not read these fields.
        /// </summary>
        public void Initialize(double ts, IInstrument instr)
        {
            _threshold = ts;
            _seriesInstrument = instr;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// This method checks if the bar crosses the threshold price line
        /// </summary>
        public bool IsThresholdTouched(double threshold, double rangeHigh, double rangeLow)
        {
            // The comparisons are strict, so a threshold equal to the high or the low does not
            // count as touched.
            return rangeLow < threshold && threshold < rangeHigh;
        }

        /// <summary>
        /// This method checks if the current bar opens in its lower quarter and closes in its upper
        /// quarter (bull), or the reverse (bear)
        /// </summary>
        private bool OpenCloseInQuarter(IDataSeries open, IDataSeries close, double highValue, double lowValue, double barDiff, bool isBullBar)
        {
            double quarter = barDiff * 0.25;
            if (isBullBar)
                return open[0] <= lowValue + quarter && close[0] >= highValue - quarter;
            return open[0] >= highValue - quarter && close[0] <= lowValue + quarter;
        }

        /// <summary>
        /// This method checks if the body covers at least half of the bar and the current bar closes
        /// in the quarter of its direction
        /// </summary>
        private bool OpenCloseInQuarter(IDataSeries open, IDataSeries close, double highValue, double lowValue, double barDiff, double percentageOpenClose, bool isBullBar)
        {
            if (percentageOpenClose < 0.5)
                return false;
            double quarter = barDiff * 0.25;
            return isBullBar ? close[0] >= highValue - quarter : close[0] <= lowValue + quarter;
        }

        /// <summary>
        /// This method returns the AverageBar
        /// </summary>
        public double AverageRange(DoubleSeries upper, DoubleSeries lower, int periods)
        {
            // This averages the market range of the two series over the last periods values, using
            // the helper indicator's range series.
            return HelperIndicatorsRange.Instance.MarketAvgRange(upper, lower).Avg(periods);
        }
        /// <summary>
        /// This method returns the AverageBar
        /// </summary>
        public double AverageRange(IDataSeries upper, IDataSeries lower, int periods)
        {
            // The clipped series are cast with "as". A result that is not a DoubleSeries is passed
            // on as null.
            return AverageRange(upper.Clip() as DoubleSeries, lower.Clip() as DoubleSeries, periods);
        }

        #endregion

        #region Methods

        #region BullBar

        /// <summary>
        /// This method checks if the bar is a bull bar 
        /// </summary>
        public bool isBullBar(IDataSeries open, IDataSeries close, int barsAgo)
        {
            return close[barsAgo] > open[barsAgo];
        }
        /// <summary>
        /// This method checks if the bar is a bear bar 
        /// </summary>
        public bool isBearBar(IDataSeries open, IDataSeries close, int barsAgo)
        {
            return close[barsAgo] < open[barsAgo];
        }

        /// <summary>
        /// This method checks the given bar if it is a solid bar and a bull bar 
        /// </summary>
        public bool IsBullSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            return InternalIsSolidBar(open, close, high, low, barsAgo, averageBodyRange, true);
        }
        /// <summary>
        /// This method checks the given bar if it is a solid bar and a bull bar 
        /// </summary>
        public bool IsBullSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            return InternalIsSolidBar(open, close, high, low, barsAgo, barSpan, true);
        }

        /// <summary>
        /// This method checks the given bar if it is a solid bar and a bear bar
        /// </summary>
        public bool IsBearSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            return InternalIsSolidBar(open, close, high, low, barsAgo, averageBodyRange, false);
        }
        /// <summary>
        /// This method checks the given bar if it is a solid bar and a bear bar
        /// </summary>
        public bool IsBearSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            return InternalIsSolidBar(open, close, high, low, barsAgo, barSpan, false);
        }

        #endregion

        #region Internal_SolidBar

        /// <summary>
        /// This methow check the internal solidBar chart formation
        /// </summary>
        private bool InternalIsSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange, bool isBullBar)
        {
            // index is how many bars lie before the tested bar. A negative value means barsAgo
            // reaches past the loaded history, so the method returns false without indexing the
            // series.
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                // A solid bar needs a body of at least 70% of the average body. Example: an
                // average of 10 requires a body of 7 or more.
                if (averageBodyRange*0.7 <= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    // This is the body as a fraction of the full range. When high equals low this
                    // yields NaN or Infinity, and the outcome then depends on OpenCloseInQuarter.
                    double percentageOpenClose = diffOpenClose / barDiff;
                    if (OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, percentageOpenClose, isBullBar))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method check the internal solidBar chart formation
        /// </summary>
        private bool InternalIsSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan, bool isBullBar)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                double averageBodyRange = 0;
                // The loop sums bodies at offsets barsAgo + barSpan through barsAgo + 2*barSpan,
                // limited to at most barSpan + 1 bars and to the loaded history. The sum is then
                // divided by barSpan, not by the bar count. Example: barSpan 2 with bodies 3, 3
                // and 3 gives an average of 9 / 2 = 4.5. A barSpan of 0 divides by zero, giving
                // Infinity or NaN, and then no comparison passes.
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(open[barsAgo + barSpan + i] - close[barsAgo + barSpan + i]);
                }
                // When index is smaller than 2*barSpan, fewer bars are summed but the divisor is
                // still barSpan. On early bars the average is therefore understated.
                averageBodyRange = averageBodyRange / barSpan;
                if (averageBodyRange * 0.7 <= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double percentageOpenClose = diffOpenClose / barDiff;
                    if (OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, percentageOpenClose, isBullBar))
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region BullWideRangeBar

        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bull bar 
        /// </summary>
        public bool IsBullWideRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBarRange)
        {
            return InternalIsWideRangeBar(open, close, high, low, barsAgo, averageBarRange, true);
        }
        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bull bar 
        /// </summary>
        public bool IsBullWideRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            return InternalIsWideRangeBar(open, close, high, low, barsAgo, barSpan, true);
        }

        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bull bar 
        /// </summary>
        public bool IsBullWideRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            return InternalIsWideRangeSolidBar(open, close, high, low, barsAgo, averageBodyRange, true);
        }
        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bull bar 
        /// </summary>
        public bool IsBullWideRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            return InternalIsWideRangeSolidBar(open, close, high, low, barsAgo, barSpan, true);
        }

        #endregion

        #region BearWideRangeBar

        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bear bar
        /// </summary>
        public bool IsBearWideRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            return InternalIsWideRangeBar(open, close, high, low, barsAgo, averageBodyRange, false);
        }
        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bear bar
        /// </summary>
        public bool IsBearWideRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            return InternalIsWideRangeBar(open, close, high, low, barsAgo, barSpan, false);
        }

        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bearSolidBar
        /// </summary>
        public bool IsBearWideRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            return InternalIsWideRangeSolidBar(open, close, high, low, barsAgo, averageBodyRange, false);
        }
        /// <summary>
        /// This method checks the given bar if it is a wide range bar and a bearSolidBar
        /// </summary>
        public bool IsBearWideRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            return InternalIsWideRangeSolidBar(open, close, high, low, barsAgo, barSpan, false);
        }

        #endregion

        #region Internal_WideBarRange

        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsWideRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan, bool isBull)
        {
            var index = high.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = high[barsAgo] - low[barsAgo];
                double averageRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    // This averages bar ranges (high minus low) rather than bodies. It uses the
                    // same offset window, barsAgo + barSpan through barsAgo + 2*barSpan, and the same
                    // divide-by-barSpan rule as the body loops.
                    averageRange += high[barsAgo + barSpan + i] - low[barsAgo + barSpan + i];
                }
                averageRange = averageRange / barSpan;
                // A wide range needs at least 70% of the average range. The mid-range tests use
                // the opposite comparison (<= 58%), so a bar between 58% and 70% of the average is
                // neither wide nor mid.
                if (averageRange*0.7 <= range)
                {
                    //Contionue
                    return InternalIsWidRangeBar(open, close, high, low, barsAgo, isBull);
                }
            }
            return false;
        }

        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsWideRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double valueAverageBarRange, bool isBull)
        {
            var index = high.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = high[barsAgo] - low[barsAgo];
                if (valueAverageBarRange*0.7 <= range)
                {
                    //Contionue
                    return InternalIsWidRangeBar(open, close, high, low, barsAgo, isBull);
                }
            }
            return false;
        }

        /// <summary>
        /// This method checks the position of open and close within the bar
        /// </summary>
        private bool InternalIsWidRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, bool isBull)
        {
            double highValue = high[barsAgo];
            double lowValue = low[barsAgo];
            double barDiff = highValue - lowValue;

            // This calls the six-argument overload of OpenCloseInQuarter, without the body
            // fraction, so only the open and close positions within the bar are checked.
            if (OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, isBull))
                return true;

            return false;
        }
        #endregion

        #region Internal_SolidBarRange

        /// <summary>
        /// This method check the internal chart formation
        /// </summary>
        private bool InternalIsWideRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange, bool isBullBar)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                if (averageBodyRange * 0.7 <= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double percentageOpenClose = diffOpenClose / barDiff;

                    //Test open/close
                    return OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, percentageOpenClose, isBullBar);
                }
            }
            return false;
        }

        /// <summary>
        ///  This method check the internal chart formation 
        /// </summary>
        private bool InternalIsWideRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan, bool isBullBar)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(open[barsAgo + barSpan + i] - close[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                if (averageBodyRange * 0.7 <= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double percentageOpenClose = diffOpenClose / barDiff;

                    //Test open/close
                    if (isBullBar)
                    {
                        if (OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, percentageOpenClose, isBullBar))
                            return true;
                    }
                    else
                    {
                        if (OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, percentageOpenClose, isBullBar))
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region WideRangeBar

        /// <summary>
        /// This method checks if the bar is a wide range bar
        /// </summary>
        public bool IsWideRangeBar(IDataSeries upper, IDataSeries lower, int barsAgo, int barSpan)
        {
            var index = upper.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = upper[barsAgo] - lower[barsAgo];
                double averageRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageRange += upper[barsAgo + barSpan + i] - lower[barsAgo + barSpan + i];
                }
                averageRange = averageRange / barSpan;
                if (averageRange * 0.7 <= range)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method checks if the bar is a wide range bar
        /// </summary>
        public bool IsWideRangeBar(IDataSeries upper, IDataSeries lower, int barsAgo, double averageBarRange)
        {
            var index = upper.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = upper[barsAgo] - lower[barsAgo];
                if (averageBarRange * 0.7 <= range)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region BullMidRangeSolidBar

        /// <summary>
        /// This method checks the given bar if it is a mid range solid bar and a bullBar 
        /// </summary>
        public bool IsBullMidRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, double averageBodyRange)
        {
            return InternalIsMidRangeSolidBar(open, close, upper, lower, barsAgo, averageBodyRange, true);
        }
        /// <summary>
        /// This method checks the given bar if it is a mid range solid bar and a bullBar 
        /// </summary>
        public bool IsBullMidRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, int barSpan)
        {
            return InternalIsMidRangeSolidBar(open, close, upper, lower, barsAgo, barSpan, true);
        }

        #endregion

        #region BearMidRangeSolidBar

        /// <summary>
        /// This method checks the given bar if it is a mid range solid bar and a bearBar 
        /// </summary>
        public bool IsBearMidRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, double averageBodyRange)
        {
            return InternalIsMidRangeSolidBar(open, close, upper, lower, barsAgo, averageBodyRange, false);
        }
        /// <summary>
        /// This method checks the given bar if it is a mid range solid bar and a bearBar 
        /// </summary>
        public bool IsBearMidRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, int barSpan)
        {
            return InternalIsMidRangeSolidBar(open, close, upper, lower, barsAgo, barSpan, false);
        }

        #endregion

        #region Internal_MidRangeSolid

        /// <summary>
        /// This method check the internal solidBar chart formation
        /// </summary>
        private bool InternalIsMidRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange, bool isBullBar)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                // Mid-range solid means a body of at most 58% of the average body, yet the same
                // open/close position test as a solid bar is applied.
                if (averageBodyRange * 0.58 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double percentageOpenClose = diffOpenClose / barDiff;
                    if (OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, percentageOpenClose, isBullBar))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method check the internal solidBar chart formation
        /// </summary>
        private bool InternalIsMidRangeSolidBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan, bool isBullBar)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(open[barsAgo + barSpan + i] - close[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                if (averageBodyRange * 0.58 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double percentageOpenClose = diffOpenClose / barDiff;
                    if (OpenCloseInQuarter(open, close, highValue, lowValue, barDiff, percentageOpenClose, isBullBar))
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region BullMidRangeBar

        /// <summary>
        /// This method checks the given bar if it is a mid range bar and a bull bar 
        /// </summary>
        public bool IsBullMidRangeBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, double averageBarRange)
        {
            return InternalIsMidRangeBar(open, close, upper, lower, barsAgo, averageBarRange, true);
        }
        /// <summary>
        /// This method checks the given bar if it is a mid range bar and a bull bar 
        /// </summary>
        public bool IsBullMidRangeBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, int barSpan)
        {
            return InternalIsMidRangeBar(open, close, upper, lower, barsAgo, barSpan, true);
        }

        #endregion

        #region BearMidRangeBar

        /// <summary>
        /// This method checks the given bar if it is a mid range bar and a bear bar
        /// </summary>
        public bool IsBearMidRangeBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, int barSpan)
        {
            return InternalIsMidRangeBar(open, close, upper, lower, barsAgo, barSpan, false);
        }
        /// <summary>
        /// This method checks the given bar if it is a mid range bar and a bear bar
        /// </summary>
        public bool IsBearMidRangeBar(IDataSeries open, IDataSeries close, IDataSeries upper, IDataSeries lower, int barsAgo, double averageBarRange)
        {
            return InternalIsMidRangeBar(open, close, upper, lower, barsAgo, averageBarRange, false);
        }

        #endregion

        #region Internal_MidRanceBar

        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsMidRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan, bool isBull)
        {
            var index = high.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = high[barsAgo] - low[barsAgo];
                double averageRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageRange += high[barsAgo + barSpan + i] - low[barsAgo + barSpan + i];
                }
                averageRange = averageRange / barSpan;
                if (averageRange * 0.58 >= range)
                {
                    //Contionue
                    return InternalIsWidRangeBar(open, close, high, low, barsAgo, isBull);
                }
            }
            return false;
        }

        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsMidRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double valueAverageBarRange, bool isBull)
        {
            var index = high.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = high[barsAgo] - low[barsAgo];
                if (valueAverageBarRange * 0.58 >= range)
                {
                    //Contionue
                    return InternalIsWidRangeBar(open, close, high, low, barsAgo, isBull);
                }
            }
            return false;
        }
        #endregion

        #region Non Direction Bar

        #region Utilities

        /// <summary>
        /// This method checks if the bar is a mid range bar
        /// </summary>
        public bool IsMidRangeBar(IDataSeries upper, IDataSeries lower, int barsAgo, int barSpan)
        {
            var index = upper.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = upper[barsAgo] - lower[barsAgo];
                double averageRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageRange += upper[barsAgo + barSpan + i] - lower[barsAgo + barSpan + i];
                }
                averageRange = averageRange / barSpan;
                if (averageRange * 0.58 >= range)
                {
                    //Contionue
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method checks if the bar is a mid range bar
        /// </summary>
        public bool IsMidRangeBar(IDataSeries upper, IDataSeries lower, int barsAgo, double averageBarRange)
        {
            var index = upper.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = upper[barsAgo] - lower[barsAgo];
                if (averageBarRange * 0.58 >= range)
                {
                    //Contionue
                    return true;
                }
            }
            return false;
        }
        #endregion

        #endregion

        #region IsBullNarrowRangeBar

        #region Internal_BodyRange
        /// <summary>
        /// This method checks it the bar fits into the boundaries of a narrow range bar
        /// </summary>
        public bool IsBullNarrowRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {

            return InternalIsNarrowRangeBar(open, close, high, low, barsAgo, barSpan, true);
        }
        /// <summary>
        /// This method checks it the bar fits into the boundaries of a narrow range bar
        /// </summary>
        public bool IsBearNarrowRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            return InternalIsNarrowRangeBar(open, close, high, low, barsAgo, barSpan, false);
        }

        #endregion

        #region NarrowBodyRange
        /// <summary>
        /// This method checks it the bar fits into the boundaries of a narrow body bar
        /// </summary>
        public bool IsBullNarrowBodyBar(IDataSeries open, IDataSeries close, int barsAgo, int barSpan)
        {

            return InternalIsNarrowBodyBar(open, close, barsAgo, barSpan, true);
        }
        /// <summary>
        /// This method checks it the bar fits into the boundaries of a narrow body bar
        /// </summary>
        public bool IsBullNarrowBodyBar(IDataSeries open, IDataSeries close, int barsAgo, double averageBodyRange)
        {

            return InternalIsNarrowBodyBar(open, close, barsAgo, averageBodyRange, true);
        }
        /// <summary>
        /// This method checks it the bar fits into the boundaries of a narrow body bar
        /// </summary>
        public bool IsBearNarrowBodyBar(IDataSeries open, IDataSeries close, int barsAgo, int barSpan)
        {
            return InternalIsNarrowBodyBar(open, close, barsAgo, barSpan, false);
        }
        /// <summary>
        /// This method checks it the bar fits into the boundaries of a narrow body bar
        /// </summary>
        public bool IsBearNarrowBodyBar(IDataSeries open, IDataSeries close, int barsAgo, double averageBodyRange)
        {
            return InternalIsNarrowBodyBar(open, close, barsAgo, averageBodyRange, false);
        }
        #endregion

        #region Internal_NarrowRange
        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsNarrowRangeBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan, bool isBull)
        {
            var index = high.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = high[barsAgo] - low[barsAgo];
                double averageRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageRange += high[barsAgo + barSpan + i] - low[barsAgo + barSpan + i];
                }
                averageRange = averageRange / barSpan;
                // Narrow range is the strict complement of the 58% mid threshold: the range must
                // be below 58% of the average. The direction is then checked by the open/close
                // position test.
                if (averageRange * 0.58 <= range)
                {
                    return false;
                }
                else
                {
                    return InternalIsWidRangeBar(open, close, high, low, barsAgo, isBull);
                }
            }
            return false;
        }
        #endregion

        #region Internal_NarrowBody
        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsNarrowBodyBar(IDataSeries open, IDataSeries close, int barsAgo, int barSpan, bool isBull)
        {
            var index = open.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                // The body keeps its sign. A bear bar's negative body is always below 58% of a
                // positive average, so for bears only the final sign test (range < 0) decides the
                // result.
                double range = close[barsAgo] - open[barsAgo];
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(close[barsAgo + barSpan + i] - open[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                if (averageBodyRange * 0.58 <= range)
                {
                    return false;
                }
                else
                {
                    // A doji (close == open) is neither bull nor bear and always returns false
                    // here.
                    return isBull ? range > 0 : range < 0;
                }
            }
            return false;
        }
        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsNarrowBodyBar(IDataSeries open, IDataSeries close, int barsAgo, double averageBodyRange, bool isBull)
        {
            var index = open.CalcBarsAgo() - barsAgo;

            if (index >= 0)
            {
                double range = close[barsAgo] - open[barsAgo];
                if (averageBodyRange * 0.58 <= range)
                {
                    return false;
                }
                else
                {
                    return isBull ? range > 0 : range < 0;
                }
            }
            return false;
        }
        #endregion

        #endregion

        #region LessAverageBody

        #region IsBullLessAverageBodyBar
        /// <summary>
        /// This method checks it the bar fits into the boundaries of a less average body bar
        /// </summary>
        public bool IsBullLessAverageBodyBar(IDataSeries open, IDataSeries close, int barsAgo, int barSpan)
        {
            return InternalIsLessAverageBodyBar(open, close, barsAgo, barSpan, true);
        }

        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        private bool InternalIsLessAverageBodyBar(IDataSeries open, IDataSeries close, int barsAgo, int barSpan, bool isBull)
        {
            var index = open.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double range = close[barsAgo] - open[barsAgo];
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(close[barsAgo + barSpan + i] - open[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                // This is the same pattern as the narrow body check, with a tighter 38% ceiling.
                // Bear bodies pass the size test automatically because they are negative.
                if (averageBodyRange * 0.38 <= range)
                {
                    //Contionue
                    return false;
                }
                else
                {
                    return isBull ? range > 0 : range < 0;
                }
            }
            return false;
        }

        #endregion

        #region IsBearLessAverageBodyBar

        /// <summary>
        /// This method checks it the bar fits into the boundaries of a less average body bar
        /// </summary>
        public bool IsBearLessAverageBodyBar(IDataSeries open, IDataSeries close, int barsAgo, int barSpan)
        {
            return InternalIsLessAverageBodyBar(open, close, barsAgo, barSpan, false);
        }
        #endregion
        #endregion

        #region NeutralBar

        public bool IsNeutralBodyBar(IDataSeries open, IDataSeries close, int barsAgo)
        {
            // This is an exact floating-point equality, so bodies that differ by rounding noise
            // are not neutral.
            return open[barsAgo] == close[barsAgo];
        }
        #endregion

        #region ReversalBar

        #region BullReversalBar

        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        public bool IsBullReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                // The body is taken with its sign here, and Math.Abs is applied only in the size
                // test. The body must be at most 38% of averageBodyRange, or the bar is rejected
                // before the position tests.
                double diffOpenClose = open[barsAgo] - close[barsAgo];
                if (averageBodyRange * 0.38 >= Math.Abs(diffOpenClose))
                {
                    double highValue = high[barsAgo];
                    // This is a reversal when one end of the body lies in the bottom 30% of the
                    // bar's range and the other end lies in the top 30%. Open may sit low with
                    // close high, or the reverse. Example: low 100, high 110, open 102, close 108
                    // gives 3 >= 2 and 7 <= 8, so true. A zero-range bar (high == low) only passes
                    // when both ends equal the low.
                    double lowValue = low[barsAgo];
                    double openLowDiff = open[barsAgo] - lowValue;
                    double closeLowDiff = close[barsAgo] - lowValue;
                    double lowHighDiff = highValue - lowValue;

                    // && binds tighter than ||, so this reads as two alternatives: open low with
                    // close high, or close low with open high.
                    if (lowHighDiff*0.30 >= openLowDiff && lowHighDiff*0.70 <= closeLowDiff || lowHighDiff*0.30 >= closeLowDiff && lowHighDiff*0.70 <= openLowDiff)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        public bool IsBullReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            int index = high.CalcBarsAgo()-barsAgo;
            if (index >=0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo]-close[barsAgo]);
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(open[barsAgo + barSpan + i] - close[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                if (averageBodyRange*0.38 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double openLowDiff = open[barsAgo]-lowValue;
                    double closeLowDiff = close[barsAgo]-lowValue;
                    double lowHighDiff = highValue-lowValue;

                    if (lowHighDiff*0.30 >= openLowDiff && lowHighDiff*0.70 <= closeLowDiff || lowHighDiff*0.30 >= closeLowDiff && lowHighDiff*0.70 <= openLowDiff)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method checks the given bar if it is a strong reversal bar and a bull bar
        /// </summary>
        public bool IsBullStrongReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(open[barsAgo + barSpan + i] - close[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                // The strong variant allows a larger body than the plain reversal bar: up to 70%
                // of the average body instead of 38%.
                if (averageBodyRange * 0.7 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double openLowDiff = open[barsAgo] - lowValue;
                    double closeLowDiff = close[barsAgo] - lowValue;
                    double lowHighDiff = highValue - lowValue;
                    double percentage30 = barDiff * 0.30;

                    // The four alternatives are OR-ed. The second can only hold when lowHighDiff
                    // is 0 or negative, because it needs closeLowDiff to be both <= 50% and >= 70%
                    // of the range.
                    if (
                        (lowHighDiff * 0.50 <= openLowDiff && lowHighDiff * 0.50 >= closeLowDiff)
                        || (lowHighDiff * 0.50 >= closeLowDiff && lowHighDiff * 0.70 <= closeLowDiff)
                        || (lowHighDiff - percentage30 <= openLowDiff) && (lowHighDiff * 0.70 <= closeLowDiff || lowHighDiff * 0.50 <= closeLowDiff)
                        || (lowHighDiff * 0.30 >= openLowDiff && lowHighDiff * 0.50 >= closeLowDiff)
                        )
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This method checks the given bar if it is a strong reversal bar and a bull bar
        /// </summary>
        public bool IsBullStrongReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                if (averageBodyRange * 0.7 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double openLowDiff = open[barsAgo] - lowValue;
                    double closeLowDiff = close[barsAgo] - lowValue;
                    double lowHighDiff = highValue - lowValue;
                    double percentage30 = barDiff * 0.30;

                    if (
                        (lowHighDiff * 0.50 <= openLowDiff && lowHighDiff * 0.50 >= closeLowDiff)
                        || (lowHighDiff * 0.50 >= closeLowDiff && lowHighDiff * 0.70 <= closeLowDiff)
                        || (lowHighDiff - percentage30 <= openLowDiff) && (lowHighDiff * 0.70 <= closeLowDiff || lowHighDiff * 0.50 <= closeLowDiff)
                        || (lowHighDiff * 0.30 >= openLowDiff && lowHighDiff * 0.50 >= closeLowDiff)
                        )
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region BearReversalBar

        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        public bool IsBearReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                if (averageBodyRange * 0.38 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double openHighDiff = highValue - open[barsAgo];
                    double closeHighDiff = highValue - close[barsAgo];
                    double lowHighDiff = highValue - lowValue;

                    // This mirrors the bull test but measures distances down from the high. One
                    // body end must be within 30% of the range below the high, and the other must
                    // be at least 70% of the range below it.
                    if (lowHighDiff * 0.30 >= openHighDiff && lowHighDiff * 0.70 <= closeHighDiff || lowHighDiff * 0.30 >= closeHighDiff && lowHighDiff * 0.70 <= openHighDiff)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This method check the internal chart formation 
        /// </summary>
        public bool IsBearReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(open[barsAgo + barSpan + i] - close[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                if (averageBodyRange * 0.38 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double openHighDiff = highValue - open[barsAgo];
                    double closeHighDiff = highValue - close[barsAgo];
                    double lowHighDiff = highValue - lowValue;

                    if (lowHighDiff * 0.30 >= openHighDiff && lowHighDiff * 0.70 <= closeHighDiff || lowHighDiff * 0.30 >= closeHighDiff && lowHighDiff * 0.70 <= openHighDiff)
                        return true;
                }
            }
                return false;
        }

        /// <summary>
        /// This method checks the given bar if it is a strong reversal bar and a bear bar
        /// </summary>
        public bool IsBearStrongReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int barSpan)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                double averageBodyRange = 0;
                for (int i = 0; index >= barSpan + i && i <= barSpan; i++)
                {
                    averageBodyRange += Math.Abs(open[barsAgo + barSpan + i] - close[barsAgo + barSpan + i]);
                }
                averageBodyRange = averageBodyRange / barSpan;
                if (averageBodyRange * 0.7 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double openHighDiff = highValue - open[barsAgo];
                    double closeHighDiff = highValue - close[barsAgo];
                    double lowHighDiff = highValue - lowValue;
                    double percentage30 = barDiff * 0.30;

                    if (
                        (lowHighDiff * 0.50 <= openHighDiff && lowHighDiff * 0.50 >= closeHighDiff)
                        || (lowHighDiff * 0.50 >= closeHighDiff && lowHighDiff * 0.70 <= closeHighDiff)
                        || (lowHighDiff - percentage30 <= openHighDiff) && (lowHighDiff * 0.70 <= closeHighDiff || lowHighDiff * 0.50 <= closeHighDiff)
                        || (lowHighDiff * 0.30 >= openHighDiff && lowHighDiff * 0.50 >= closeHighDiff)
                        )
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This method checks the given bar if it is a strong reversal bar and a bear bar
        /// </summary>
        public bool IsBearStrongReversalBar(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, double averageBodyRange)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = Math.Abs(open[barsAgo] - close[barsAgo]);
                if (averageBodyRange * 0.7 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    double openHighDiff = highValue - open[barsAgo];
                    double closeHighDiff = highValue - close[barsAgo];
                    double lowHighDiff = highValue - lowValue;
                    double percentage30 = barDiff * 0.30;

                    if (
                        (lowHighDiff * 0.50 <= openHighDiff && lowHighDiff * 0.50 >= closeHighDiff)
                        || (lowHighDiff * 0.50 >= closeHighDiff && lowHighDiff * 0.70 <= closeHighDiff)
                        || (lowHighDiff - percentage30 <= openHighDiff) && (lowHighDiff * 0.70 <= closeHighDiff || lowHighDiff * 0.50 <= closeHighDiff)
                        || (lowHighDiff * 0.30 >= openHighDiff && lowHighDiff * 0.50 >= closeHighDiff)
                        )
                        return true;
                }
            }
            return false;
        }
        #endregion
        #endregion

        #region RetracementFormation

        #region IsBullSMAReversalFormation

        public bool IsBullSMAReversalFormation(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low,
            bool currentFullBarRetracement, int prevSolidBarRetracement,int prevWideBarRetracement, int barsAgo, double smaValue)
        {

            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = close[barsAgo] - open[barsAgo];

                if (diffOpenClose < 0)
                {
                    double centroidPrice = (high[barsAgo] + close[barsAgo])*0.5;
                    double diffCentroidClose = centroidPrice - low[barsAgo];
                    double diffCentroidHigh = high[barsAgo] - centroidPrice;
                    // The reference price is the midpoint of high and close on a bear bar. The bar
                    // is rejected when 0.618 × 0.95 (about 0.587) of the distance from the low to
                    // that midpoint exceeds the distance from the midpoint to the high. Example:
                    // high 110, close 104, low 100 give a midpoint of 107, and 7 × 0.587 = 4.11 >
                    // 3, so false. The caller must also report a full-bar retracement.
                    if (diffCentroidClose*0.618*0.95 > diffCentroidHigh || !currentFullBarRetracement)
                        return false;
                    //Now check if the low value of the recent bar is a new low regarding the last N periods
                    if (close[barsAgo] <= smaValue && low[barsAgo] < smaValue && high[barsAgo] > smaValue && low[barsAgo] < GetLowerLow(low, low[barsAgo]))
                    {
                        //Now check for the appearence of a solidBar
                        if (prevSolidBarRetracement > 1 || prevWideBarRetracement > 2)
                            return true;
                    }
                }
            }
            return false;
        }
        public bool IsBearSMAReversalFormation(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low,
            bool currentFullBarRetracement, int prevSolidBarRetracement, int prevWideBarRetracement, int barsAgo, double smaValue)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = close[barsAgo] - open[barsAgo];
                if (diffOpenClose > 0)
                {
                    // This mirrors the bull test on a bull bar using the midpoint of low and
                    // close. The bar is rejected when about 0.587 × (midpoint − low) exceeds high
                    // − midpoint.
                    double centroidPrice = (low[barsAgo] + close[barsAgo]) * 0.5;
                    double diffCentroidClose = high[barsAgo] - centroidPrice;
                    double diffCentroidLow = centroidPrice - low[barsAgo];
                    if (diffCentroidLow * 0.618 * 0.95 > diffCentroidClose || !currentFullBarRetracement)
                        return false;
                    //Now check if the high value of the recent bar is a new high regarding the last N periods
                    if (close[barsAgo] >= smaValue && high[barsAgo] > smaValue && low[barsAgo] < smaValue && high[barsAgo] > GetHigherHigh(high, high[barsAgo]))
                    {
                        //Now check for the appearence of a solidBar
                        if (prevSolidBarRetracement > 1 || prevWideBarRetracement > 2)
                            return true;
                    }
                }
            }
            
            return false;
        }
        #endregion

        #region IsBullCounterTrendReversalFormation

        public bool IsBullCounterTrendReversalFormation(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low,
            bool currentFullBarRetracement, int prevSolidBarRetracement, int prevWideBarRetracement, double threshold, int barsAgo)
        {

            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = close[barsAgo] - open[barsAgo];
                if (diffOpenClose < 0)
                {
                    double centroidPrice = (high[barsAgo] + close[barsAgo])*0.5;
                    double diffCentroidClose = centroidPrice - low[barsAgo];
                    double diffCentroidHigh = high[barsAgo] - centroidPrice;
                    if (diffCentroidClose * 0.618 * 0.95 > diffCentroidHigh || !currentFullBarRetracement)
                        return false;
                    //Now check if the low value of the recent bar is a new low regarding the last N periods
                    if (close[barsAgo] <= threshold && low[barsAgo] < threshold && high[barsAgo] > threshold && low[barsAgo] < GetLowerLow(low, low[barsAgo]))
                    {
                        //Now check for the appearence of a solidBar
                        if (prevSolidBarRetracement > 1 || prevWideBarRetracement > 2)
                            return true;
                    }
                }
            }
            return false;
        }
        public bool IsBullSingleBarReversal(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, bool currentFullBarRetracement, double averageBodyRange, int barsAgo)
        {
            // The smart bull test accepts a bar when the exact rule holds or when one of the
            // looser body or close-near-high tests holds.
            if (HasBullBar(BarType.BullSmart, open, close, high, low, barsAgo) && currentFullBarRetracement)
            {
                //Now check if the low value of the recent bar is a new low regarding the last N periods
                if (low[barsAgo] < GetLowerLow(low, low[barsAgo]))
                {
                    if (IsBullReversalBar(open, close, high, low, barsAgo, averageBodyRange))
                        return true;
                }
            }
            return false;
        }
        public bool IsBullDoubleBarReversal(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low,
            int prevSolidBarRetracement, int prevWideBarRetracement, double averageBodyRange, int barsAgo)
        {
            // && binds tighter than ||, so the new-low test only guards the wide-bar count. More
            // than one prior solid retracement alone is enough to go on to the reversal-bar check.
            if (prevSolidBarRetracement > 1 || prevWideBarRetracement > 2 && low[barsAgo] < GetLowerLow(low, low[barsAgo]))
            {
                return IsBullReversalBar(open, close, high, low, barsAgo, averageBodyRange);
            }
            return false;
        }
        #endregion

        #region IsBearCounterTrendReversal

        public bool IsBearContraTrendReversalFormation(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low,
            bool currentFullBarRetracement, int prevSolidBarRetracement, int prevWideBarRetracement, double threshold, int barsAgo)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= 0)
            {
                double diffOpenClose = close[barsAgo] - open[barsAgo];
                if (diffOpenClose > 0)
                {
                    double centroidPrice = (low[barsAgo] + close[barsAgo])*0.5;
                    double diffCentroidClose = high[barsAgo] - centroidPrice;
                    double diffCentroidLow = centroidPrice - low[barsAgo];
                    if (diffCentroidLow * 0.618 * 0.95 > diffCentroidClose || !currentFullBarRetracement)
                        return false;
                    //Now check if the high value of the recent bar is a new high regarding the last N periods
                    if (close[barsAgo] >= threshold && high[barsAgo] > threshold && low[barsAgo] < threshold && high[barsAgo] > GetHigherHigh(high, high[barsAgo]))
                    {
                        //Now check for the appearence of a solidBar
                        if (prevSolidBarRetracement > 1 || prevWideBarRetracement > 2)
                            return true;
                    }
                }
            }
            return false;
        }
        public bool IsBearSingleBarReversal(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, bool currentFullBarRetracement, double averageBodyRange, int barsAgo)
        {
            if (HasBearBar(BarType.BearSmart, open, close, high, low, barsAgo) && currentFullBarRetracement)
            {
                //Now check the high value of the recent bar against the last high
                if (high[barsAgo] > GetHigherHigh(high, high[barsAgo]))
                {
                    return IsBearReversalBar(open, close, high, low, barsAgo, averageBodyRange);
                }
            }
            return false;
        }
        public bool IsBearDoubleBarReversal(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, 
            int prevSolidBarRetracement, int prevWideBarRetracement, double averageBodyRange, int barsAgo)
        {
            // As in the bull version, && binds before ||. The higher-high comparison only applies
            // together with the wide-bar count, and prevSolidBarRetracement > 1 alone passes this
            // gate.
            if (prevSolidBarRetracement > 1 || prevWideBarRetracement > 2 && high[barsAgo] > GetHigherHigh(high, high[barsAgo]))
            {
                return IsBearReversalBar(open, close, high, low, barsAgo, averageBodyRange);
            }
            return false;
        }
        #endregion

        #region TrippleBar

        public bool IsBearTrippleBarReversal(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low,
            int prevSolidBarRetracement, double averageBodyRange, int barsAgo)
        {
            // Only the prior solid-retracement count gates this. No new-high or new-low condition
            // applies.
            if (prevSolidBarRetracement > 1)
            {
                return IsBearReversalBar(open, close, high, low, barsAgo, averageBodyRange);
            }
            return false;
        }

        public bool IsBullTrippleBarReversal(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low,
            int prevSolidBarRetracement, double averageBodyRange, int barsAgo)
        {
            if (prevSolidBarRetracement > 1)
            {
                return IsBullReversalBar(open, close, high, low, barsAgo, averageBodyRange);
            }
            return false;
        }
        #endregion

        #region PrevRetracement

        #region PrevIsBullBarPercentageRetracement
        public bool IsBullPrevSolidBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, double averageBodyRange)
        {
            return InternalIsPrevSolidBarPercentageRetracement(open, close, high,low , percentage, barsAgo, true, averageBodyRange);
        }

        public bool IsBullPrevMidRangeBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, double averageBodyRange)
        {
            return InternalIsPrevMidRangeBarPercentageRetracement(open, close, high, low, percentage, barsAgo, true, averageBodyRange);
        }

        public bool IsBearPrevMidRangeBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, double averageBodyRange)
        {
            return InternalIsPrevMidRangeBarPercentageRetracement(open, close, high, low, percentage, barsAgo, false, averageBodyRange);
        }

        public bool IsBearPrevSolidBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, double averageBodyRange)
        {
            return InternalIsPrevSolidBarPercentageRetracement(open, close, high, low, percentage, barsAgo, false, averageBodyRange);
        }

        public bool IsBullPrevWideRangeBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, double averageBodyRange)
        {
            return InternalIsPrevWideRangeBarPercentageRetracement(open, close, high, low, percentage, barsAgo, averageBodyRange, true);
        }

        public bool IsBearPrevWideRangeBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, double averageBodyRange)
        {
            return InternalIsPrevWideRangeBarPercentageRetracement(open, close, high, low, percentage, barsAgo, averageBodyRange, false);
        }

        public bool IsBullPrevBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, int compareWith)
        {
            return InternalIsPrevBarPercentageRetracement(open, close, high, low, percentage, barsAgo, compareWith, true);
        }
        public bool IsBearPrevBarRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, int compareWith)
        {
            return InternalIsPrevBarPercentageRetracement(open, close, high, low, percentage, barsAgo, compareWith, false);
        }
        #endregion
        #region SideBar
        /// <summary>
        /// This method checks if the bar is an inside bar
        /// </summary>
        public bool IsInSideBarx(IDataSeries high, IDataSeries low, int barsAgo)
        {
            // The bar is compared with the bar just before it. Equal highs or
            // lows still count as inside.
            return high[barsAgo] <= high[barsAgo + 1] && low[barsAgo] >= low[barsAgo + 1];
        }
        #endregion

        #region Internal

        #region InternalBull

        #region WideRange
        /// <summary>
        /// This method checks the retracement of a previous wide range bar
        /// </summary>
        private bool InternalIsPrevWideRangeBarPercentageRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, double averageBodyRange, bool isBullBar)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            // This needs at least barsAgo bars before the tested one (CalcBarsAgo >= 2*barsAgo), a
            // stricter guard than the index >= 0 used by the solid and wide tests.
            if (index >= barsAgo)
            {
                double openValue = open[barsAgo];
                double closeValue = close[barsAgo];
                double diffOpenClose = Math.Abs(openValue - closeValue);
                if (averageBodyRange * 0.7 <= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    //Only valid if between open and close no doji is drawn
                    double percentageOpenClose = diffOpenClose / barDiff;
                    if (isBullBar)
                    {
                        if (openValue < closeValue)
                        {
                            double diff = closeValue - openValue;
                            // 1 − percentage is replaced by 0.01 when it is exactly 0, so
                            // percentage == 1 divides by 0.01 instead of zero.
                            double resolution = ((1 - percentage) != 0 ? (1 - percentage) : 0.01);
                            // This checks (1 − body/range) / (1 − percentage) <= range/body.
                            // Example: range 10, body 8, percentage 0.5 gives 0.2 / 0.5 = 0.4 <=
                            // 1.25, so true.
                            if (((1f-percentageOpenClose)/resolution) <= (barDiff/diff))
                                return true;
                        }
                    }
                    else
                    {
                        if (openValue > closeValue)
                        {
                            double diff = openValue - closeValue;
                            double resolution = ((1 - percentage) != 0 ? (1 - percentage) : 0.01);
                            if (((1f - percentageOpenClose) / resolution) <= (barDiff / diff))
                                return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region MidRange

        /// <summary>
        /// This method checks the retracement of a previous mid range bar
        /// </summary>
        private bool InternalIsPrevMidRangeBarPercentageRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, bool isBullBar, double averageBodyRange)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= barsAgo)
            {
                double openValue = open[barsAgo];
                double closeValue = close[barsAgo];
                double diffOpenClose = Math.Abs(openValue-closeValue);
                // The mid-range retracement caps the body at 58% of the average instead of
                // requiring 70% or more.
                if (averageBodyRange * 0.58 >= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    //Only valid if between open and close no doji is drawn
                    double percentageOpenClose = diffOpenClose / barDiff;

                    if (isBullBar)
                    {
                        if (openValue < closeValue)
                        {
                            double diff = closeValue - openValue;
                            double resolution = ((1 - percentage) != 0 ? (1 - percentage) : 0.01);
                            if ((1f - percentageOpenClose) / resolution <= (barDiff / diff))
                                return true;
                        }
                    }
                    else
                    {
                        if (openValue > closeValue)
                        {
                            double diff = openValue - closeValue;
                            double resolution = ((1 - percentage) != 0 ? (1 - percentage) : 0.01);
                            if ((1f - percentageOpenClose) / resolution <= (barDiff / diff))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region SolidRange

        /// <summary>
        /// This method checks the retracement of a previous solid bar
        /// </summary>
        private bool InternalIsPrevSolidBarPercentageRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, bool isBullBar, double averageBodyRange)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= barsAgo)
            {
                double openValue = open[barsAgo];
                double closeValue = close[barsAgo];
                double diffOpenClose = Math.Abs(openValue - closeValue);
                if (averageBodyRange * 0.7 <= diffOpenClose)
                {
                    double highValue = high[barsAgo];
                    double lowValue = low[barsAgo];
                    double barDiff = highValue - lowValue;
                    //Only valid if between open and close no doji is drawn
                    double percentageOpenClose = diffOpenClose / barDiff;
                    if (isBullBar)
                    {
                        if (openValue < closeValue)
                        {
                            double diff = closeValue - openValue;
                            double resolution = ((1 - percentage) != 0 ? (1 - percentage) : 0.01);
                            if ((1f - percentageOpenClose) / resolution <= (barDiff / diff))
                                return true;
                        }
                    }
                    else
                    {
                        if (openValue > closeValue)
                        {
                            double diff = openValue - closeValue;
                            double resolution = ((1 - percentage) != 0 ? (1 - percentage) : 0.01);
                            if ((1f - percentageOpenClose) / resolution <= (barDiff / diff))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #endregion

        #region InternalPercentage
        /// <summary>
        /// This method checks the retracement of a previous bar
        /// </summary>
        private bool InternalIsPrevBarPercentageRetracement(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, double percentage, int barsAgo, int compareWith, bool isBullBar)
        {
            int index = high.CalcBarsAgo() - barsAgo;
            if (index >= barsAgo)
            {
                double openValue = open[barsAgo];
                double closeValue = close[barsAgo];

                    if (isBullBar)
                    {
                        if (openValue < closeValue)
                        {
                            double diff = closeValue - openValue;
                            double resolution = ((1-percentage) != 0 ? (1-percentage) : 0.01);
                            // The left side is (1 − p) / (1 − p), which equals 1 except when p ==
                            // 1, where it is 0 / 0.01 = 0. The test is therefore effectively
                            // compareWith / body >= 1. compareWith / diff uses double division
                            // because diff is a double.
                            if ((1f - percentage) / resolution <= (compareWith / diff))
                                return true;
                        }
                    }
                    else
                    {
                        if (openValue > closeValue)
                        {
                            double diff = openValue - closeValue;
                            double resolution = ((1 - percentage) != 0 ? (1 - percentage) : 0.01);
                            if ((1f - percentage) / resolution <= (compareWith / diff))
                                return true;
                        }
                    }
                }
            return false;
        }
        #endregion

        #endregion

        #endregion

        #endregion

        #endregion

        #region Helper

        /// <summary>
        /// This method returns the BarsAgo where the dataseries crossed its EMA.
        /// The dataseries data must be above (isInLongDirection = true) or below (isInLongDirection = false) the EMA.
        /// </summary>
        public int BarsBackEMACrossed(IDataSeries dataseries, int eMA1Periods, int relHighLowBackMax, bool isInLongDirection)
        {
            int result = 0;

            var ema = _parent.EMA(dataseries, eMA1Periods);

            // The pre-increment means i runs from 1 to relHighLowBackMax and the current bar
            // (offset 0) is skipped. The result is 0 when no crossing is found within that span.
            for (int i = 0; ++i <= relHighLowBackMax; )
            {
                // A cross is the first bar on the wrong side of the EMA for the requested
                // direction. Bars exactly equal to the EMA do not count.
                if ((isInLongDirection && dataseries[i] < ema[i]) ||
                     (!isInLongDirection && dataseries[i] > ema[i]))
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// This method return the BarsAgo of the highest value from the current bar back.
        /// </summary>
        public int HighestBarDataSeries(IDataSeries dataseries, int barsAgo, int periodsback)
        {
            return _parent.HighestBar(dataseries.Clip() as DoubleSeries, barsAgo, periodsback);
        }
        /// <summary>
        /// This method return the BarsAgo of the highest value from the current bar back.
        /// </summary>
        public int HighestBar(IDataSeries dataseries, int barsAgo, int periodsback)
        {
            // The series is clipped here and clipped again inside HighestBarDataSeries.
            return HighestBarDataSeries(dataseries.Clip(), barsAgo, periodsback);
        }

        /// <summary>
        /// This method return the BarsAgo of the lowest value from the current bar back.
        /// </summary>
        public int LowestBarDataSeries(IDataSeries dataseries, int barsAgo, int periodsback)
        {
            return _parent.LowestBar(dataseries.Clip() as DoubleSeries, barsAgo, periodsback);
        }
        /// <summary>
        /// This method return the BarsAgo of the lowest value from the current bar back.
        /// </summary>
        public int LowestBar(IDataSeries dataseries, int barsAgo, int periodsback)
        {
            return LowestBarDataSeries(dataseries.Clip(), barsAgo, periodsback);
        }

        /// <summary>
        /// This method figures out if the current value is a high and has a higher value than its previous high
        /// </summary>
        public double GetHigherHigh(IDataSeries series, double value)
        {
            //Is it a high? 
            if (value > series.GetValueAt(-1) && Math.Abs(value - series.GetValueAt(-1)) > 0
                && series.GetHighestValue(series.ValuesTillNow, 2)[1] == value)
            {

                double lastValue = series.GetHighestValue(series.ValuesTillNow, series.ValuesTillNow - 1)[0];
                // The loop runs at most once because of the break. When value does not exceed the
                // high of all but one element, the search is redone over a range shortened by the
                // offset of that high.
                while (value <= lastValue)
                {
                    lastValue = series.GetHighestValue(series.ValuesTillNow,
                        series.ValuesTillNow - 1 - series.GetHighestValue(series.ValuesTillNow, series.ValuesTillNow - 1)[1])[0];
                    break;
                }
                return lastValue;
            }
            return 0;
        }

        /// <summary>
        /// This method checks if a lower high was formed
        /// </summary>
        public double GetLowerHigh(IDataSeries series, double value)
        {
            //is it a high
            if (value > series.GetValueAt(-1) && Math.Abs(value - series.GetValueAt(-1)) > 0)
            {

                double lastValue = series.GetHighestValue(series.ValuesTillNow, series.ValuesTillNow - 1)[0];
                while (value < lastValue)
                {
                    lastValue = series.GetHighestValue(series.ValuesTillNow,
                        series.ValuesTillNow - 1 - series.GetHighestValue(series.ValuesTillNow, series.ValuesTillNow - 1)[1])[0];

                    if (value >= lastValue)
                    {
                        return lastValue;
                    }
                    break;
                }
            }
            return 0;
        }
        /// <summary>
        /// THis method check, it a new lower low has appeared
        /// </summary>
        public double GetLowerLow(IDataSeries series, double value)
        {

            // Returns the low of the two-bar window when value is strictly below the newest
            // element and is also the low found at offset 1 of that window; returns 0 otherwise.
            // Callers test "low < GetLowerLow(...)", so a 0 result makes that test false for any
            // positive price.
            if (value < series.GetValueAt(-1) && Math.Abs(value - series.GetValueAt(-1)) > 0
                        && series.GetLowestValue(series.ValuesTillNow, 2)[1] == value)

            {

                //if it is a low
                double lastValue = series.GetLowestValue(series.ValuesTillNow, 2)[0];
                // The loop body always ends in break, so it runs at most once. It acts as an if:
                // when value is not below the two-bar low, the lookup is repeated over a window
                // shortened by the offset of the full-range lowest value.
                while (value >= lastValue)
                {
                    lastValue = series.GetLowestValue(series.ValuesTillNow,
                        series.ValuesTillNow - 1 - series.GetLowestValue(series.ValuesTillNow, series.ValuesTillNow - 1)[1])[0];
                    break;
                }
                return lastValue;
            }
            return 0;
        }

        /// <summary>
        /// THis method checks if a higher low was formed
        /// </summary>
        public double GetHigherLow(IDataSeries series, double value)
        {
            // This returns the two-bar low, or the re-searched low, whenever value is below the
            // newest element, and 0 otherwise. The loop body executes once at most.
            if (value < series.GetValueAt(-1) && Math.Abs(value - series.GetValueAt(-1)) > 0)
            {
                //if it is a low
                double lastValue = series.GetLowestValue(series.ValuesTillNow, 2)[0];
                {

                    while (value <= lastValue)
                    {
                        lastValue = series.GetLowestValue(series.ValuesTillNow,
                            series.ValuesTillNow - 1 - series.GetLowestValue(series.ValuesTillNow, series.ValuesTillNow - 1)[1])[0];
                        break;
                    }
                }
                return lastValue;

            }
            return 0;
        }

        /// <summary>
        /// THis method returns true if the chart is rising from the point barsAgo
        /// </summary>
        public bool IsRising(IDataSeries dataSeries, int barsAgo, int barsBack)
        {
            int itsIndex = HighestBar(dataSeries, 0, barsAgo);
            int actualIndex = LowestBar(dataSeries, 0, barsBack);


            // Offsets count backwards, so "highest at a smaller offset than the lowest" means the
            // high came after the low, which is read as rising. barsAgo is used as the lookback
            // length of the high search, not as a starting offset.
            bool result = itsIndex < actualIndex;

            return result;
        }
        public bool IsRising(DoubleSeries series, int barsAgo, int barsBack)
        {
            int itsIndex = _parent.HighestBar(series, 0, barsAgo);
            int actualIndex = _parent.LowestBar(series, 0, barsBack);


            bool result = itsIndex < actualIndex;

            return result;
        }

        /// <summary>
        /// This method retruns true if the chart is rising from the point barsAgo
        /// </summary>
        public bool IsRising(DoubleSeries series, int barsAgo, int barsBack, int movingAverage)
        {
            // Index barsAgo − barsBack must be non-negative, so barsBack may not exceed barsAgo,
            // and barsAgo − 1 needs barsAgo >= 1. Rising means the older SMA values are below the
            // newer ones at two consecutive pairs.
            bool result = _parent.SMA(series.Clip(), movingAverage)[barsAgo] < _parent.SMA(series.Clip(), movingAverage)[barsAgo - barsBack];
            result &= _parent.SMA(series.Clip(), movingAverage)[barsAgo - 1] < _parent.SMA(series.Clip(), movingAverage)[barsAgo - barsBack + 1];
            return result;
        }

        /// <summary>
        /// This method returns true if the graph is falling from the point barsAgo
        /// </summary>
        public bool IsFalling(IDataSeries dataSeries, int barsAgo, int barsBack)
        {
            int itsIndex = HighestBar(dataSeries, 0, barsBack);
            int actualIndex = LowestBar(dataSeries, 0, barsAgo);


            // Falling means the lowest value lies at a smaller offset, so it is more recent than
            // the highest.
            bool result = actualIndex < itsIndex;

            return result;
        }
        /// <summary>
        /// This method returns true if the graph is falling from the point barsAgo
        /// </summary>
        public bool IsFalling(DoubleSeries series, int barsAgo, int barsBack)
        {
            int itsIndex = _parent.HighestBar(series, 0, barsBack);
            int actualIndex = _parent.LowestBar(series, 0, barsAgo);


            bool result = actualIndex < itsIndex;

            return result;
        }
        /// <summary>
        /// This method returns true if the graph is falling from the point barsAgo
        /// </summary>
        public bool IsFalling(DoubleSeries series, int barsAgo, int barsBack, int movingAverage)
        {
            // This mirrors the rising test with the comparisons reversed and has the same index
            // limits: barsBack <= barsAgo and barsAgo >= 1.
            bool result = _parent.SMA(series.Clip(), movingAverage)[barsAgo] > _parent.SMA(series.Clip(), movingAverage)[barsAgo - barsBack];
            result &= _parent.SMA(series.Clip(), movingAverage)[barsAgo - 1] > _parent.SMA(series.Clip(), movingAverage)[barsAgo - barsBack + 1];
            return result;
        }
        #endregion

        #region PatternDiscover

        #region Bear
        /// <summary>
        /// This method checks the give data if it is a bear bar 
        /// </summary>
        public bool HasBearBar(BarType barType, IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsBack)
        {

            switch (barType)
            {
                case BarType.BearSmart:
                    return HasBearBarSmartCalculated(open, close, high, low, barsBack);
                case BarType.BearExact:
                    return HasBearBarExactCalculated(open, close, high, low, barsBack);
                // Any value other than BearSmart and BearExact, including the bull enum values,
                // falls back to the exact rule.
                default:
                    {
                        return HasBearBarExactCalculated(open, close, high, low, barsBack);
                    }
            }
        }

        /// <summary>
        /// This methods returns a result if the given data is a bear bar Exact
        /// The defintion of a bearBar:
        /// open - close => 2 * (close - low)
        /// </summary>
        private bool HasBearBarExactCalculated(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsBack)
        {
            int index = open.CalcBarsAgo() - barsBack;

            if (index >= 0)
            {
                // Exact bear rule: the body must be at least twice the lower tail below the close.
                // Example: open 110, close 104, low 101 gives 6 >= 6, so true. A bull bar has a
                // negative left side and fails unless close == low.
                return open[barsBack] - close[barsBack] >= 2 * (close[barsBack] - low[barsBack]);
            }
            return false;
        }

        /// <summary>
        /// This method checks the give data if it is a bear bar - SmartCalculation 
        /// </summary>
        private bool HasBearBarSmartCalculated(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsBack)
        {
            int index = open.CalcBarsAgo() - barsBack;

            if (index >= 0)
            {
                // The smart rule accepts whatever the exact rule accepts, then tries looser tests.
                if (open[barsBack] - close[barsBack] >= 2 * (close[barsBack] - low[barsBack]))
                    return true;

                double size = Math.Abs(high[barsBack] - low[barsBack]);
                if (close[barsBack] <= open[barsBack])
                {
                    // This reduces to open − close, so the test asks for a down body larger than
                    // 60% of the full range.
                    double body = (high[barsBack] - close[barsBack]) - (high[barsBack] - open[barsBack]);
                    if (body > 0 && body > size * 0.60)
                        return true;
                }
                // This holds when the lower body end lies within 30% of the range from the low.
                bool isCloseNearLow = size * 0.30 > Math.Min(open[barsBack], close[barsBack]) - low[barsBack];
                // The remaining path needs the body to exceed the upper tail above the open, and
                // then either the strict 2× tail rule or a close near the low.
                if (open[barsBack] - close[barsBack] > high[barsBack] - open[barsBack])
                {
                    if (open[barsBack] - close[barsBack] > 2 * (close[barsBack] - low[barsBack]) || isCloseNearLow)
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region Bull
        /// <summary>
        /// This method checks the give data if it is a bull bar 
        /// </summary>
        public bool HasBullBar(BarType barType, IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsBack)
        {

            switch (barType)
            {
                case BarType.BullSmart:
                    return HasBullBarSmartCalculated(open, close, high, low, barsBack);
                case BarType.BullExact:
                    return HasBullBarExactCalculated(open, close, high, low, barsBack);
                // Unknown or bear enum values fall back to the exact bull rule.
                default:
                    {
                        return HasBullBarExactCalculated(open, close, high, low, barsBack);
                    }
            }
        }

        #endregion

        #region ExactCalculation 
        /// <summary>
        /// This methods returns a result if the given data is a bull bar Exact
        /// The defintion of a bullBar:
        /// close  - open => 2 * (high - close)
        /// </summary>
        private bool HasBullBarExactCalculated(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsBack)
        {
            int index = open.CalcBarsAgo() - barsBack;

            if (index >= 0)
            {
                // Exact bull rule: the body must be at least twice the upper tail above the close.
                // Example: open 100, close 106, high 109 gives 6 >= 6, so true.
                return close[barsBack] - open[barsBack] >= 2 * (high[barsBack] - close[barsBack]);
            }
            return false;
        }

        #endregion

        #region SmartCalculation 

        /// <summary>
        /// This method checks the give data if it is a bull bar - SmartCalculation 
        /// </summary>
        private bool HasBullBarSmartCalculated(IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsBack)
        {
            int index = open.CalcBarsAgo() - barsBack;

            if (index >= 0)
            {
                if (close[barsBack] - open[barsBack] >= 2 * (high[barsBack] - close[barsBack]))
                    return true;

                double size = Math.Abs(high[barsBack] - low[barsBack]);
                if (close[barsBack] >= open[barsBack])
                {
                    // This simplifies to close − open. It is the bull mirror of the 60%-of-range
                    // body test.
                    double body = (close[barsBack] - low[barsBack]) - (open[barsBack] - low[barsBack]);
                    if (body > 0 && body > size * 0.60)
                        return true;
                }
                // This holds when the upper body end lies within 30% of the range from the high.
                bool isCloseNearHigh = size * 0.30 > high[barsBack] - Math.Max(open[barsBack], close[barsBack]);
                if (close[barsBack] - open[barsBack] > open[barsBack] - low[barsBack])
                {
                    if (close[barsBack] - open[barsBack] > 2 * (high[barsBack] - close[barsBack]) || isCloseNearHigh)
                        return true;
                }
            }
            return false;
        }
        #endregion
        #endregion
    }
}
