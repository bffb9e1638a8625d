/*
 * Exposes five ITradeStates collections, named for all, long, short, winning and losing trades,
 * and each carries its own TradesPerformance figures.
 */
namespace ValbeZa.Plugins
{
    public interface ITradePerformance
    {
        ITradeStates AllTrades { get; }
        ITradeStates LongTrades { get; }
        ITradeStates ShortTrades { get; }
        ITradeStates WinningTrades { get; }
        ITradeStates LosingTrades { get; }
    }
}
