using System;
using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Filter values by condition
    /// </summary>
    [Flags]
    public enum ConditionsFilter : long
    {
        /// <summary>
        /// These are bit flags, so ranges can be combined, for example UpperRange | LowerRange =
        /// 0x05. None (0) selects no range, and any new value needs its own free bit.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Upper 1/3
        /// </summary>
        UpperRange = 0x01,

        /// <summary>
        /// Middle 1/3
        /// </summary>
        MiddleRange = 0x02,

        /// <summary>
        /// Lower 1/3
        /// </summary>
        LowerRange = 0x04,

        /// <summary>
        /// All three ranges.
        /// </summary>
        Range = UpperRange | MiddleRange | LowerRange,

        /// <summary>
        /// The kinds of conditions the indicators offer in the condition designer, one bit each.
        /// </summary>
        AboveZeroBelowZero = 0x8L,
        AddConstantLines = 0x10L,
        AddLines = 0x20L,
        AddNofilter = 0x40L,
        BarRange = 0x80L,
        ColoredLine = 0x100L,
        ConditionsForPriceValueCrossingManualLevelAboveClosingPrice = 0x200L,
        ConditionsForPriceValueCrossingManualLevelBelowClosingPrice = 0x400L,
        ConditionsForPriceValueCrossingMiddleRangeLine = 0x800L,
        CrossComparerOnly = 0x1000L,
        DataSeriesValues = 0x2000L,
        DirectionOnly = 0x4000L,
        ExtremeOnly = 0x8000L,
        FilterBoth = 0x10000L,
        FilterLower = 0x20000L,
        MA = 0x40000L,
        Macd = 0x80000L,
        Minus = 0x100000L,
        Moving = 0x200000L,
        Normal = 0x400000L,
        Oscillator = 0x800000L,
        OscillatorBoundedZero = 0x1000000L,
        OscillatorFilter = 0x2000000L,
        OscillatorInverseZero = 0x4000000L,
        OscillatorLevels = 0x8000000L,
        Price = 0x10000000L,
        PriceLine = 0x20000000L,
        RestrictedNegative = 0x40000000L,
        SensorOverIndicator = 0x80000000L,
        SignalLine = 0x100000000L,
        Top = 0x200000000L,
        ZeroLine = 0x400000000L,
        Moving_Average = 0x800000000L,
        Oscillator_Short_Term = 0x1000000000L,
        Minus100To100 = 0x2000000000L,

        /// <summary>
        /// Every filter.
        /// </summary>
        All = -1L,
    }
}
