using System;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Money amounts in a currency's units: no currency of the program is quoted in sub-units, so an
    /// amount converts to itself, and a formatted amount is rounded to cents.
    /// </summary>
    public static class CurrencyUnits
    {
        public static double ConvertUnit(this Currencies currency, double amount)
        {
            return amount;
        }

        public static double Format(this Currencies currency, double amount)
        {
            return Math.Round(amount, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A price difference given in sub-points (ticks) of the instrument, as a price difference.
        /// </summary>
        public static double SubPoints2Price(this IInstrument instrument, double subPoints)
        {
            return subPoints * instrument.TickSize;
        }

        /// <summary>
        /// The instrument's currency as shown beside its prices: its code.
        /// </summary>
        public static string GetCurrencyDisplayName(this IInstrument instrument)
        {
            return instrument.Currency.ToString();
        }
    }
}
