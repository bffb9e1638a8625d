using ValbeZa.Plugins;

namespace ValbeZa.FixDataFeed
{
    /// <summary>
    /// The history members the base declares through IDatafeedHistory but doesn't hold: FIX sessions
    /// carry no bar history of their own, so each concrete feed gives it from its history source.
    /// </summary>
    public abstract partial class BaseFixDataFeed
    {
        protected BaseFixDataFeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
        }

        public abstract OpenPriceStrategy OpenPriceStrategy { get; }

        public abstract DatafeedLimits GetDatafeedLimits();

        public abstract DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request);

        public abstract void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback);

        public abstract void StopAsyncGet(int requestId);
    }
}
