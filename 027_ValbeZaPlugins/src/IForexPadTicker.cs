/*
 * Forex pad ticker that raises separate single-click and double-click events for the sell and buy
 * sides. Instruments are added as objects, but removal and quote or trade updates address an entry
 * by an integer number.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface IForexPadTicker : IFloatableControl
    {
        event EventHandler<ForexTickerEventArgs> SellClick;
        event EventHandler<ForexTickerEventArgs> BuyClick;

        event EventHandler<ForexTickerEventArgs> SellDoubleClick;
        event EventHandler<ForexTickerEventArgs> BuyDoubleClick;

        void AddInstrument(IInstrument instrument);
        void RemoveForexTicker(int number);

        /// <summary>
        /// The force flag defaults to false, so plain callers need not pass it.
        /// </summary>
        void UpdateAskBid(int number, Level1Quote level1Quote, bool force = false);
        void UpdateTrade(int number, ITradingTrade trade);
    }
}
