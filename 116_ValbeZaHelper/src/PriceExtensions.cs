using System;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class PriceExtensions
    {
        /// <summary>
        /// The value rounded to the digits of the instrument's tick size; unrounded without an instrument.
        /// </summary>
        public static double RoundPrice(this double value, IInstrument instrument)
        {
            var tickSize = (instrument as Instrument)?.TickSize ?? 0;
            return tickSize > 0 ? Math.Round(value, (decimal.GetBits((decimal)tickSize)[3] >> 16) & 0xFF) : value;
        }
    }
}
