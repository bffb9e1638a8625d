/*
 * Extends IDatafeedManager with getters for the replay datafeed, its account connection and
 * whether that feed exists yet.
 */
namespace ValbeZa.Plugins
{
    public interface IReplayDatafeedManager : IDatafeedManager
    {
        AccountConnection GetAccountConnectionInst();
        IReplayDatafeed GetDatafeed();
        bool IsReplayDataDatafeedCreated { get; }
    }
}
