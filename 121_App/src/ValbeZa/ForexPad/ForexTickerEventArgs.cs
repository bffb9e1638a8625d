/*
 * Passes the selected forex ticker, as an int, to event handlers.
 */
namespace ValbeZa.ForexPad
{
    public class ForexTickerEventArgs : System.EventArgs
    {
        public int SelectedForexTicker;
    }
}
