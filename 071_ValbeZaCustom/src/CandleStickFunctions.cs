using System;
using ValbeZa.Plugins;
using ValbeZa.API;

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
        /// rose, -1 when it fell, 0 when it is flat or there are too few bars. A negative offset counts as
        /// many bars back as its positive one (ReversalBarLong passes -1 where ReversalBarShort passes 1).
        /// </summary>
        public static int IsTrend(Indicator indicator, int strength, int barsAgo)
        {
            barsAgo = Math.Abs(barsAgo);
            if (strength <= 0 || indicator.ProcessingBarIndex < barsAgo + strength)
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

        public static bool IsBullishEngulfing(Indicator indicator)
        {
            // A rising body that engulfs the body of the falling bar before it.
            return HasBars(indicator, 2) && indicator.Close[1] < indicator.Open[1] && indicator.Close[0] > indicator.Open[0]
                   && indicator.Open[0] <= indicator.Close[1] && indicator.Close[0] >= indicator.Open[1] && Body(indicator, 0) > Body(indicator, 1);
        }

        public static bool IsBearishEngulfing(Indicator indicator)
        {
            // A falling body that engulfs the body of the rising bar before it.
            return HasBars(indicator, 2) && indicator.Close[1] > indicator.Open[1] && indicator.Close[0] < indicator.Open[0]
                   && indicator.Open[0] >= indicator.Close[1] && indicator.Close[0] <= indicator.Open[1] && Body(indicator, 0) > Body(indicator, 1);
        }

        public static bool IsBullishHarami(Indicator indicator)
        {
            // A small rising body inside the body of the falling bar before it.
            return HasBars(indicator, 2) && indicator.Close[1] < indicator.Open[1] && indicator.Close[0] > indicator.Open[0]
                   && indicator.Open[0] > indicator.Close[1] && indicator.Close[0] < indicator.Open[1];
        }

        public static bool IsBearishHarami(Indicator indicator)
        {
            // A small falling body inside the body of the rising bar before it.
            return HasBars(indicator, 2) && indicator.Close[1] > indicator.Open[1] && indicator.Close[0] < indicator.Open[0]
                   && indicator.Open[0] < indicator.Close[1] && indicator.Close[0] > indicator.Open[1];
        }

        public static bool IsDarkCloudCover(Indicator indicator)
        {
            // After a rising bar, a bar opens above its high and closes below the middle of its body.
            return HasBars(indicator, 2) && indicator.Close[1] > indicator.Open[1] && indicator.Open[0] > indicator.High[1]
                   && indicator.Close[0] < (indicator.Open[1] + indicator.Close[1]) / 2 && indicator.Close[0] > indicator.Open[1];
        }

        public static bool IsDoji(Indicator indicator)
        {
            // Open and close (nearly) equal: the body is at most a twentieth of the range.
            return Range(indicator, 0) > 0 && Body(indicator, 0) <= 0.05 * Range(indicator, 0);
        }

        public static bool IsEveningStar(Indicator indicator)
        {
            // A rising bar, a small body gapping above it, then a falling bar closing below the middle of the first body.
            if (!HasBars(indicator, 3))
                return false;
            bool firstRises = indicator.Close[2] > indicator.Open[2];
            bool starGapsUp = Math.Min(indicator.Open[1], indicator.Close[1]) > indicator.Close[2] && Body(indicator, 1) < Body(indicator, 2);
            bool lastFalls = indicator.Close[0] < indicator.Open[0] && indicator.Close[0] < (indicator.Open[2] + indicator.Close[2]) / 2;
            return firstRises && starGapsUp && lastFalls;
        }

        public static bool IsHammer(Indicator indicator)
        {
            // The hanging man's shape: a small body at the top with a lower shadow at least twice the body.
            return IsHangingMan(indicator);
        }

        public static bool IsGreenHammer(Indicator indicator)
        {
            return IsHammer(indicator) && indicator.Close[0] > indicator.Open[0];
        }

        /// <summary>
        /// The test of the given pattern, and the trend it turns: -1 for a bullish pattern (after a fall), 1 for a
        /// bearish one (after a rise), 0 for the doji, which needs no trend.
        /// </summary>
        public static bool IsPattern(Indicator indicator, CandleStickPatterns pattern, out int trend)
        {
            switch (pattern)
            {
                case CandleStickPatterns.BearishEngulfing: trend = 1; return IsBearishEngulfing(indicator);
                case CandleStickPatterns.BearishHarami: trend = 1; return IsBearishHarami(indicator);
                case CandleStickPatterns.BullishEngulfing: trend = -1; return IsBullishEngulfing(indicator);
                case CandleStickPatterns.BullishHarami: trend = -1; return IsBullishHarami(indicator);
                case CandleStickPatterns.DarkCloudCover: trend = 1; return IsDarkCloudCover(indicator);
                case CandleStickPatterns.Doji: trend = 0; return IsDoji(indicator);
                case CandleStickPatterns.EveningStar: trend = 1; return IsEveningStar(indicator);
                case CandleStickPatterns.GreenHammer: trend = -1; return IsGreenHammer(indicator);
                case CandleStickPatterns.Hammer: trend = -1; return IsHammer(indicator);
                case CandleStickPatterns.HangingMan: trend = 1; return IsHangingMan(indicator);
                case CandleStickPatterns.InvertedHammer: trend = -1; return IsInvertedHammer(indicator);
                case CandleStickPatterns.MorningStar: trend = -1; return IsMorningStar(indicator);
                case CandleStickPatterns.RedInvertedHammer: trend = -1; return IsRedInvertedHammer(indicator);
                case CandleStickPatterns.ReversalBarLong: trend = -1; return IsReversalBarLong(indicator);
                case CandleStickPatterns.ReversalBarShort: trend = 1; return IsReversalBarShort(indicator);
                case CandleStickPatterns.ShootingStar: trend = 1; return IsShootingStar(indicator);
                case CandleStickPatterns.ThreeBlackCrows: trend = 1; return IsThreeBlackCrows(indicator);
                case CandleStickPatterns.ThreeWhiteSoldiers: trend = -1; return IsThreeWhiteSoldiers(indicator);
                case CandleStickPatterns.UpsideGapTwoCrows: trend = 1; return IsUpsideGapTwoCrows(indicator);
                default: trend = 1; return IsUpsideTasukiGap(indicator);
            }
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
