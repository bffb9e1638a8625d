using System;
using System.Collections.Generic;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Answer to a history request: the datafeed asked, the request id (a negative error code on
    /// failure), the request and the bars (null on failure).
    /// </summary>
    public delegate void DatafeedHistoryBarsCallback(IDatafeedHistory historyDatafeed, int requestId, DatafeedHistoryRequest request, IBarStore bars);

    /// <summary>
    /// Answer to a ticks request.
    /// </summary>
    public delegate void DatafeedHistoryTicksCallback(IDatafeedTicks datafeed, int requestId, DatafeedTicksData ticks);

    /// <summary>
    /// Positions of an account for the instruments asked in GetPositionsUpdate.
    /// </summary>
    public delegate void DatafeedPositionsUpdaterCallback(IAccount account, List<DatafeedPosition> positions);

    /// <summary>
    /// Answer to an ask/bid history request.
    /// </summary>
    public delegate void DatafeedAskBidHistoryCallback(IDatafeedAskBidHistory datafeed, int requestId, DatafeedHistoryRequest request, AskBidHistoryData data);

    public delegate void DatafeedMarginImpactCallback(MarginImpactInfo marginImpact);

    public delegate void DatafeedBarUpdateCallback(IInstrument instrument, ITimeFrame timeFrame, Bar bar);

    /// <summary>
    /// Bars of a cached instrument and time frame were updated; requestId ties them to the request.
    /// </summary>
    public delegate void BarsUpdateDeledate(IUpdatedBars updatedBars, int requestId);

    public delegate bool IsBarValidDelegate(Bar bar);

    public delegate void SynchronizeWithIncrementalUpdatesDelegate(Bar bar);

    public delegate void Level1SubscribeDelegate(Level1Quote quote);

    public delegate void Level2SubscribeDelegate(DatafeedLevel2Update update);

    public delegate void TimeSalesSubscribeDelegate(DatafeedTimeSalesInfo timeSales);

    public delegate void OptionUpdatesSubscribeDelegate(OptionUpdate update);

    public delegate void PriceHistogramSubscribeDelegate(PriceHistogram histogram);

    /// <summary>
    /// A news datafeed was subscribed (true) or left (false).
    /// </summary>
    public delegate void NewsSubscribeDelegate(Guid datafeedId, bool subscribed);

    public delegate void TimerTickHandler(ITimerService timerService, int timeout, object state);

    public delegate void AsyncOperationResultHandler(AsyncOperationResult result);

    public delegate void AsyncOperationResultHandler<TResult>(AsyncOperationResult<TResult> result);

    public delegate void AsyncOperationFunc(IAsyncOperation operation);

    public delegate void RegisteredTypesChangedDel(Type type);

    public delegate void LinkClickedCancelEventHandler(object sender, LinkClickedCancelEventArgs e);
}
