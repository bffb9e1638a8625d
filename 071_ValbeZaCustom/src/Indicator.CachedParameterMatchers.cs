/*
 * Declares private sealed holder classes inside the partial Indicator class, one per indicator
 * kind. Each has public fields named after that indicator's settings and a Matches method that
 * takes an instance of that kind. Every Matches body returns true at once without reading the
 * argument or the fields, so the answer depends on neither the instance passed, which may even be
 * null, nor the stored values. The fields are plain public fields with no constructor, so each
 * matcher starts with zero, false, or the zero value of its enum until a caller assigns them. The
 * holders share no state with each other or with Indicator, and need no call order.
 */
namespace ValbeZa.Custom
{
    #region Imports
    using System;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;
    using ValbeZa.API;
    using ValbeZa.Plugins;
    using ValbeZa.Helper;

    
    #endregion


    public abstract partial class Indicator : IndicatorBase
    {
        /// <summary>
        /// Stores two enum settings, a double deviation and a high/low flag; none of the four is
        /// validated, so a negative or NaN Deviation is kept as given.
        /// </summary>
        private sealed class ZigZagMatcher
        {
            public ZigZagType Type;

            
            public ZigZagLabel Label;

            
            public double Deviation;

            
            public bool UseHighLow;

            
            /// <summary>
            /// Yields true for every ZigZag argument, null included, since the parameter is never
            /// dereferenced; changing any field above does not change this result.
            /// </summary>
            internal bool Matches(ZigZag i)
            {
                return true;
            }
        }

        /// <summary>
        /// Holds a single integer period with no range check; zero or negative values are stored
        /// unchanged.
        /// </summary>
        private sealed class ZLEMAMatcher
        {
            
            public int Period;

            
            internal bool Matches(ZLEMA i)
            {
                return true;
            }
        }

        /// <summary>
        /// Pairs a pattern enum with a trend strength; the pattern field starts at the enum's zero
        /// value unless a caller sets it.
        /// </summary>
        private sealed class CandleStickPatternMatcher
        {
            public CandleStickPatterns Pattern;

            
            public int TrendStrength;

            
            /// <summary>
            /// Returns true whatever Pattern or TrendStrength hold, so two matchers set for
            /// different patterns give the same answer for the same instance.
            /// </summary>
            internal bool Matches(CandleStickPattern i)
            {
                return true;
            }
        }

        /// <summary>
        /// The candle matchers from here through UpsideTasukiGapMatcher share one shape: a single
        /// TrendStrength integer and a Matches that returns true for its own candle type.
        /// </summary>
        private sealed class HammerMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksHammer i)
            {
                return true;
            }
        }

        private sealed class GreenHammerMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksGreenHammer i)
            {
                return true;
            }
        }

        /// <summary>
        /// Same single-Period shape as ZLEMAMatcher and SMAMatcher, applied to StdDev instances.
        /// </summary>
        private sealed class StdDevMatcher
        {
            
            public int Period;

            
            internal bool Matches(StdDev i)
            {
                return true;
            }
        }

        /// <summary>
        /// The long and short reversal matchers are separate classes only because their Matches
        /// parameters differ in type; their fields and results are identical.
        /// </summary>
        private sealed class ReversalBarLongMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksReversalBarLong i)
            {
                return true;
            }
        }

        private sealed class ReversalBarShortMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksReversalBarShort i)
            {
                return true;
            }
        }

        private sealed class BearishEngulfingMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksBearishEngulfing i)
            {
                return true;
            }
        }

        private sealed class BearishHaramiMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksBearishHarami i)
            {
                return true;
            }
        }

        private sealed class BullishEngulfingMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksBullishEngulfing i)
            {
                return true;
            }
        }

        private sealed class BullishHaramiMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksBullishHarami i)
            {
                return true;
            }
        }

        private sealed class DarkCloudCoverMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksDarkCloudCover i)
            {
                return true;
            }
        }

        private sealed class DojiMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksDoji i)
            {
                return true;
            }
        }

        private sealed class EveningStarMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksEveningStar i)
            {
                return true;
            }
        }

        private sealed class HangingManMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksHangingMan i)
            {
                return true;
            }
        }

        /// <summary>
        /// Keeps the band width as a double and the period as an integer; for example NumStdDev 2.0
        /// and Period 20 would be stored as is, with no check that either is positive.
        /// </summary>
        private sealed class BollingerMatcher
        {
            public double NumStdDev;

            
            public int Period;

            
            /// <summary>
            /// Gives true for any Bollinger instance, so the two settings above play no part in the
            /// result.
            /// </summary>
            internal bool Matches(Bollinger i)
            {
                return true;
            }
        }

        private sealed class SMAMatcher
        {
            
            public int Period;

            
            internal bool Matches(SMA i)
            {
                return true;
            }
        }

        private sealed class InvertedHammerMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksInvertedHammer i)
            {
                return true;
            }
        }

        /// <summary>
        /// Unlike InvertedHammerMatcher, this one takes a CandleSticksRedInvertedHammer, so the
        /// compiler keeps the two instance types apart even though both always answer true.
        /// </summary>
        private sealed class RedInvertedHammerMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksRedInvertedHammer i)
            {
                return true;
            }
        }

        private sealed class MorningStarMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksMorningStar i)
            {
                return true;
            }
        }

        private sealed class ShootingStarMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksShootingStar i)
            {
                return true;
            }
        }

        private sealed class ThreeBlackCrowsMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksThreeBlackCrows i)
            {
                return true;
            }
        }

        private sealed class ThreeWhiteSoldiersMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksThreeWhiteSoldiers i)
            {
                return true;
            }
        }

        /// <summary>
        /// Both gap matchers keep only TrendStrength; no gap size or other setting is held.
        /// </summary>
        private sealed class UpsideGapTwoCrowsMatcher
        {
            
            public int TrendStrength;

            
            internal bool Matches(CandleSticksUpsideGapTwoCrows i)
            {
                return true;
            }
        }

        private sealed class UpsideTasukiGapMatcher
        {
            public int TrendStrength;

            
            internal bool Matches(CandleSticksUpsideTasukiGap i)
            {
                return true;
            }
        }

        /// <summary>
        /// The highest and lowest matchers that follow all use one Period field, whether the
        /// indicator yields an index or a price.
        /// </summary>
        private sealed class HighestHighIndexMatcher
        {
            public int Period;

            
            internal bool Matches(HighestHighIndex i)
            {
                return true;
            }
        }

        /// <summary>
        /// Holds two enum settings and no numbers, so its defaults are the zero value of each enum.
        /// </summary>
        private sealed class PivotPointsMatcher
        {
            public PivotPointsMode Mode;

            
            public PivotPointsRange Range;

            
            internal bool Matches(PivotPoints i)
            {
                return true;
            }
        }

        /// <summary>
        /// The only matcher here that stores a moving-average type next to numeric settings; MaType
        /// starts at the enum's zero value when left unset.
        /// </summary>
        private sealed class KeltnerChannelMatcher
        {
            public double OffsetMultiplier;

            
            public int Period;

            
            public KeltnerChannelMaType MaType;

            
            internal bool Matches(KeltnerChannel i)
            {
                return true;
            }
        }

        private sealed class HighestHighPriceMatcher
        {
            
            public int Period;

            
            internal bool Matches(HighestHighPrice i)
            {
                return true;
            }
        }

        private sealed class LowestLowIndexMatcher
        {
            
            public int Period;

            
            internal bool Matches(LowestLowIndex i)
            {
                return true;
            }
        }

        private sealed class LowestLowPriceMatcher
        {
            
            public int Period;

            
            internal bool Matches(LowestLowPrice i)
            {
                return true;
            }
        }

        /// <summary>
        /// Holds the same two settings as BollingerMatcher, but for BBWidth instances.
        /// </summary>
        private sealed class BBWidthMatcher
        {
            public double NumStdDev;

            
            public int Period;

            
            internal bool Matches(BBWidth i)
            {
                return true;
            }
        }

        /// <summary>
        /// Adds LookbackPeriod and Threshold to the BBWidth settings, yet its Matches takes the
        /// same BBWidth type as BBWidthMatcher. The two therefore accept exactly the same
        /// instances, and the extra fields have no effect on the result.
        /// </summary>
        private sealed class BBWidthRangeMatcher
        {
            
            public double NumStdDev;

            
            public int Period;

            
            public int LookbackPeriod;

            
            public double Threshold;

            
            /// <summary>
            /// Returns true for any BBWidth, so a Threshold of 0.05 and one of 0.5 give the same
            /// answer.
            /// </summary>
            internal bool Matches(BBWidth i)
            {
                return true;
            }
        }

        /// <summary>
        /// Mirrors BollingerMatcher's two settings, but only instances of BollingerPercentB can be
        /// passed to its Matches.
        /// </summary>
        private sealed class BollingerPercentBMatcher
        {
            public double NumStdDev;

            
            public int Period;

            
            /// <summary>
            /// Like every Matches in this class, it returns true without reading its argument or
            /// its fields.
            /// </summary>
            internal bool Matches(BollingerPercentB i)
            {
                return true;
            }
        }
    }
}
