using System.Drawing;

namespace ValbeZa.DOM
{
    /// <summary>
    /// Values the trading pads share: the default font, created once by the first DOM settings that ask for it.
    /// </summary>
    internal static class TradingPadConstants
    {
        public static Font DefaultFont;
    }
}
