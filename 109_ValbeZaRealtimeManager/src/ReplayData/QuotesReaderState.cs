/*
 * Keeps the quote read past the requested time for the next read.
 */
namespace ValbeZa.RealtimeManager.ReplayData
{
    using ValbeZa.Plugins;

    internal class QuotesReaderState : ReaderState
    {
        public PersistentLevel1Quote LastNotSendedQuote;
    }
}
