/*
 * Defines price bar categories numbered from zero in listed order, and a two-value fast or slow
 * stop start setting.
 */
namespace ValmeTor.Base
{
    public enum BarType
    {
        NarrowBodyBar = 0,
        NarrowRangeBar,
        ReversalBar,
        StrongReversalBar,
        SolidBar,
        MidRangeBar,
        WideRangeBar,
        WideRangeSolidBar,
        /// <summary>
        /// The bull and bear entries take values 8 through 11, so reordering any entry above would
        /// change them.
        /// </summary>
        BullSmart,
        BullExact,
        BearSmart,
        BearExact
    };

    public enum StopStart
    {
        Fast = 0,
        Slow = 1,
    };        

}
