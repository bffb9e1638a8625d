/*
 * Extends the simple-trade and position contracts with a settable link, a closing call and an
 * auto-flatten flag.
 */
namespace ValbeZa.Plugins
{
    public interface ITrade : ISimpleTrade, IPosition
    {
        string Url { get; set; }
        void CloseTrade(bool bManually);
        bool IsAutoFlattened { get; set; }
    }
}
