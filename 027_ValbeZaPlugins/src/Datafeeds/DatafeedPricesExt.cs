/*
 * Converts prices between a datafeed's scale and the instrument's scale by a multiplier, which
 * ApplyRatio and ApplyUnratio apply. Each From/To pair gets that multiplier in one of three ways:
 * from the instrument for one datafeed, from the ratio between a manager's data and execution
 * connections, or as a number passed in. GetPriceMultiplier falls back to a multiplier of 1 when
 * the connection ratio is unusable.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Datafeeds
{
    public static partial class DatafeedPricesExt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FromDatafeedPrice(this double price, IInstrument instrument, IDatafeed datafeed)
        {
            return ApplyRatio(price, instrument.GetMultiplier(datafeed));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FromDatafeedPrice(this double price, IInstrument instrument, IDatafeedManager manager)
        {
            return ApplyRatio(price, GetPriceMultiplier(instrument, manager));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FromDatafeedPrice(this double price, double priceMultiplier)
        {
            return ApplyRatio(price, priceMultiplier);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDatafeedPrice(this double price, IInstrument instrument, IDatafeed datafeed)
        {
            return ApplyUnratio(price, instrument.GetMultiplier(datafeed));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDatafeedPrice(this double price, IInstrument instrument, IDatafeedManager manager)
        {
            return ApplyUnratio(price, GetPriceMultiplier(instrument, manager));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDatafeedPrice(this double price, double priceMultiplier)
        {
            return ApplyUnratio(price, priceMultiplier);
        }

        /// <summary>
        /// True only for a finite number strictly above double.Epsilon, the smallest positive
        /// double. Zero, negatives, NaN, both infinities and Epsilon itself fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPriceMultiplierValid(double priceMultiplier)
        {
            return priceMultiplier > double.Epsilon && !double.IsInfinity(priceMultiplier) &&
                   !double.IsNaN(priceMultiplier);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetPriceMultiplier(IInstrument instrument, IDatafeedManager manager)
        {
            // The ratio may be non-finite or non-positive. The check below replaces NaN, infinity,
            // zero, negatives and Epsilon with 1, so a ratio of 0 gives 1 while 2.5 stays 2.5.
            var rc = DefaultInstrumentProvider.PriceRatioBetweenDatafeeds(instrument, manager.DataConnection,
                manager.ExecutionConnection);
            return !double.IsInfinity(rc) && double.Epsilon < rc && !double.IsNaN(rc) ? rc : 1;
        }

        /// <summary>
        /// Rewrites the bar's open, high, low and close in place with one multiplier. Other fields
        /// of the bar are not touched here.
        /// </summary>
        public static void ToDatafeedPrices(DayOHLCV bar, double priceMultiplier)
        {
            bar.Open = bar.Open.ToDatafeedPrice(priceMultiplier);
            bar.High = bar.High.ToDatafeedPrice(priceMultiplier);
            bar.Low = bar.Low.ToDatafeedPrice(priceMultiplier);
            bar.Close = bar.Close.ToDatafeedPrice(priceMultiplier);
        }
    }
}
