namespace ValbeZa.Plugins
{
    /// <summary>How a history request ended.</summary>
    public enum DatafeedHistoryStatus
    {
        Completed,
        NoData,
        Cancelled
    }

    /// <summary>How the request that filled a bar store ended (IBarStore.Status): Ok, or no bars, or an error.</summary>
    public enum DatafeedRequestStatus
    {
        Ok,
        NoData,
        Failed
    }

    /// <summary>A history answer's status: the request, whether data came, and how it ended.</summary>
    public class DatafeedHistoryStatusItem
    {
        public DatafeedHistoryStatusItem(int requestId, bool success, DatafeedHistoryStatus status)
        {
            RequestId = requestId;
            Success = success;
            Status = status;
        }

        public int RequestId { get; }
        public bool Success { get; }
        public DatafeedHistoryStatus Status { get; }
    }

    /// <summary>Which of a service's histories answers a request: its intraday prices or its daily reports.</summary>
    public enum DataType
    {
        Level1,
        Daily
    }

    /// <summary>What a history request is answered with.</summary>
    public enum HistoryCallbackType
    {
        Bars,
        Ticks
    }

    /// <summary>How a history request's span is given: a number of bars or a date range.</summary>
    public enum PeriodType
    {
        Bars,
        Range
    }

    /// <summary>Which price a history of trades is built from.</summary>
    public enum HistoryTradeCallbackType
    {
        TradePrice,
        BidAsk
    }
}
