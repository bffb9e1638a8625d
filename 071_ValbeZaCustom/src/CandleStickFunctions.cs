using System;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Candlestick pattern tests on the bars of an indicator, as of the bar it is processing.
    /// Bar parts: body |close - open|, upper shadow high - max(open, close), lower shadow
    /// min(open, close) - low.
    /// </summary>
    public static class CandleStickFunctions
    {
        /// <summary>
        /// The trend over the strength bars before barsAgo, counted from barsAgo: 1 when the close
        /// rose, -1 when it fell, 0 when it is flat or there are too few bars.
        /// </summary>
        public static int IsTrend(Indicator indicator, int strength, int barsAgo)
        {
            if (strength <= 0 || barsAgo < 0 || indicator.ProcessingBarIndex < barsAgo + strength)
                return 0;
            double change = indicator.Close[barsAgo] - indicator.Close[barsAgo + strength];
            return Math.Sign(change);
        }

        public static bool IsHangingMan(Indicator indicator)
        {
            // Small body at the top of the range with a lower shadow at least twice the body.
            return HasBars(indicator, 1) && LowerShadow(indicator, 0) >= 2 * Body(indicator, 0)
                   && UpperShadow(indicator, 0) <= Body(indicator, 0) && Range(indicator, 0) > 0;
        }

        public static bool IsInvertedHammer(Indicator indicator)
        {
            // Small body at the bottom of the range with an upper shadow at least twice the body.
            return HasBars(indicator, 1) && UpperShadow(indicator, 0) >= 2 * Body(indicator, 0)
                   && LowerShadow(indicator, 0) <= Body(indicator, 0) && Range(indicator, 0) > 0;
        }

        public static bool IsRedInvertedHammer(Indicator indicator)
        {
            return IsInvertedHammer(indicator) && indicator.Close[0] < indicator.Open[0];
        }

        public static bool IsShootingStar(Indicator indicator)
        {
            // The inverted-hammer shape opening above the prior close.
            return HasBars(indicator, 2) && IsInvertedHammer(indicator)
                   && Math.Min(indicator.Open[0], indicator.Close[0]) > indicator.Close[1];
        }

        public static bool IsMorningStar(Indicator indicator)
        {
            // A long falling bar, a small bar whose body gaps below it, and a rising bar closing
            // above the middle of the first body.
            if (!HasBars(indicator, 3))
                return false;
            bool firstFalls = indicator.Close[2] < indicator.Open[2] && Body(indicator, 2) > Body(indicator, 1);
            bool starGapsDown = Math.Max(indicator.Open[1], indicator.Close[1]) < indicator.Close[2];
            bool lastRises = indicator.Close[0] > indicator.Open[0]
                             && indicator.Close[0] > (indicator.Open[2] + indicator.Close[2]) / 2;
            return firstFalls && starGapsDown && lastRises;
        }

        public static bool IsThreeBlackCrows(Indicator indicator)
        {
            // Three falling bars with lower closes, each opening within the body before.
            if (!HasBars(indicator, 3))
                return false;
            for (int barsAgo = 0; barsAgo < 3; barsAgo++)
            {
                if (indicator.Close[barsAgo] >= indicator.Open[barsAgo])
                    return false;
            }
            return indicator.Close[0] < indicator.Close[1] && indicator.Close[1] < indicator.Close[2]
                   && indicator.Open[0] < indicator.Open[1] && indicator.Open[0] > indicator.Close[1]
                   && indicator.Open[1] < indicator.Open[2] && indicator.Open[1] > indicator.Close[2];
        }

        public static bool IsThreeWhiteSoldiers(Indicator indicator)
        {
            // Three rising bars with higher closes, each opening within the body before.
            if (!HasBars(indicator, 3))
                return false;
            for (int barsAgo = 0; barsAgo < 3; barsAgo++)
            {
                if (indicator.Close[barsAgo] <= indicator.Open[barsAgo])
                    return false;
            }
            return indicator.Close[0] > indicator.Close[1] && indicator.Close[1] > indicator.Close[2]
                   && indicator.Open[0] > indicator.Open[1] && indicator.Open[0] < indicator.Close[1]
                   && indicator.Open[1] > indicator.Open[2] && indicator.Open[1] < indicator.Close[2];
        }

        public static bool IsUpsideGapTwoCrows(Indicator indicator)
        {
            // A rising bar, a falling bar whose body gaps above it, and a falling bar engulfing
            // that body while still closing above the first close.
            if (!HasBars(indicator, 3))
                return false;
            return indicator.Close[2] > indicator.Open[2]
                   && indicator.Close[1] < indicator.Open[1] && indicator.Close[1] > indicator.Close[2]
                   && indicator.Close[0] < indicator.Open[0]
                   && indicator.Open[0] > indicator.Open[1] && indicator.Close[0] < indicator.Close[1]
                   && indicator.Close[0] > indicator.Close[2];
        }

        public static bool IsUpsideTasukiGap(Indicator indicator)
        {
            // Two rising bars with a gap between them, then a falling bar opening within the
            // second body and closing inside the gap.
            if (!HasBars(indicator, 3))
                return false;
            return indicator.Close[2] > indicator.Open[2] && indicator.Close[1] > indicator.Open[1]
                   && indicator.Low[1] > indicator.High[2]
                   && indicator.Close[0] < indicator.Open[0]
                   && indicator.Open[0] < indicator.Close[1] && indicator.Open[0] > indicator.Open[1]
                   && indicator.Close[0] < indicator.Open[1] && indicator.Close[0] > indicator.High[2];
        }

        public static bool IsReversalBarLong(Indicator indicator)
        {
            // The prior bar makes a lower low yet closes above the close before it; this bar
            // confirms by closing higher still.
            if (!HasBars(indicator, 3))
                return false;
            return indicator.Low[1] < indicator.Low[2] && indicator.Close[1] > indicator.Close[2]
                   && indicator.Close[0] > indicator.Close[1];
        }

        public static bool IsReversalBarShort(Indicator indicator)
        {
            // The prior bar makes a higher high yet closes below the close before it; this bar
            // confirms by closing lower still.
            if (!HasBars(indicator, 3))
                return false;
            return indicator.High[1] > indicator.High[2] && indicator.Close[1] < indicator.Close[2]
                   && indicator.Close[0] < indicator.Close[1];
        }

        private static bool HasBars(Indicator indicator, int count)
        {
            return indicator.ProcessingBarIndex >= count - 1;
        }

        private static double Body(Indicator indicator, int barsAgo)
        {
            return Math.Abs(indicator.Close[barsAgo] - indicator.Open[barsAgo]);
        }

        private static double Range(Indicator indicator, int barsAgo)
        {
            return indicator.High[barsAgo] - indicator.Low[barsAgo];
        }

        private static double UpperShadow(Indicator indicator, int barsAgo)
        {
            return indicator.High[barsAgo] - Math.Max(indicator.Open[barsAgo], indicator.Close[barsAgo]);
        }

        private static double LowerShadow(Indicator indicator, int barsAgo)
        {
            return Math.Min(indicator.Open[barsAgo], indicator.Close[barsAgo]) - indicator.Low[barsAgo];
        }
    }
}
