/*
 * Combines the level 1, history, order, time and time-and-sales datafeed contracts with calls that
 * bind the feed to one IReplayDataItem and control its playback speed and pausing.
 */
namespace ValbeZa.Plugins
{
    public interface IReplayDatafeed : IDatafeedLevel1, IDatafeed, IDatafeedHistory, IDatafeedOrders, IDatafeedTime, IReplayTimeSalesData
    {
        void Connect(IReplayDataItem replayDataItem);


        void Disconnect(IReplayDataItem replayDataItem);


        void Resume(IReplayDataItem replayDataItem);


        void Pause(IReplayDataItem replayDataItem);
        void SetReplayDataSpeed(IReplayDataItem replayDataItem, int speed);
    }
}
