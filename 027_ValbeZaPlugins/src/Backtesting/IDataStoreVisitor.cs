/*
 * Callback target passed to IDataStore.PerformUpdates; its single method takes a Level1Quote.
 */
namespace ValbeZa.Plugins.Backtesting
{
    public interface IDataStoreVisitor
    {
        void NewQuote(Level1Quote quote);
    }
}
