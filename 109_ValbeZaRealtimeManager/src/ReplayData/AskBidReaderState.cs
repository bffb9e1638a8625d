/*
 * Ask/bid reader state that keeps the row read past the requested time.
 */
namespace ValbeZa.RealtimeManager.ReplayData
{
    using ValbeZa.Plugins;

    internal class AskBidReaderState : ReaderState
    {
        public TimeAndSalesData LastNotSendedTimeSales;
    }
}
