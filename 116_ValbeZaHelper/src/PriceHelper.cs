using System;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class PriceHelper
    {
        /// <summary>
        /// The price on the instrument's tick grid nearest to the value.
        /// </summary>
        public static double ValidatePrice(double value, IInstrument instrument)
        {
            if (instrument == null || instrument.TickSize <= 0)
                return value;
            return Math.Round(Math.Round(value / instrument.TickSize) * instrument.TickSize, 10);
        }

        /// <summary>
        /// The price with as many decimals as its increment has.
        /// </summary>
        public static string Format(this IRealSizeFormatter formatter, double price, double increment)
        {
            var decimals = 0;
            while (increment > 0 && decimals < 10 && Math.Abs(increment - Math.Round(increment)) > 1e-9)
            {
                increment *= 10;
                decimals++;
            }
            return price.ToString("F" + decimals);
        }
    }
}
