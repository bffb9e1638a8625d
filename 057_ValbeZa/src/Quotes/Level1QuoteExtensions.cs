using System;
using ValbeZa.Plugins;

namespace Quotes
{
    internal static class Level1QuoteExtensions
    {
        /// <summary>Puts a day's bar into a quote: its session date, open, high, low, close (the last price), settle and volume.</summary>
        public static void UpdateLevel1Quote(this Level1Quote quote, DateTime date, double open, double high, double low, double close, double settle, long volume)
        {
            quote.SetSessionDate(date);
            quote.Open = open;
            quote.High = high;
            quote.Low = low;
            quote.SetLastPrice(close);
            quote.Settle = settle;
            quote.SetVolume(volume);
        }
    }
}
