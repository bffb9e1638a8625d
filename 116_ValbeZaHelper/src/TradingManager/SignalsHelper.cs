using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Prices of signals and orders brought onto their instrument's ticks.
    /// </summary>
    public static class SignalsHelper
    {
        public static double ConvertDoubleToTick(double price, Instrument instrument)
        {
            if (instrument == null || price == 0 || instrument.TickSize <= 0)
                return price;
            return instrument.Round2TickSize(price, instrument.TickSize);
        }
    }
}
