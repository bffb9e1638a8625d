namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// The message kinds by their short names: the values of PredefinedMessages.
    /// </summary>
    public enum MessageType : byte
    {
        Close = 0,
        Exception = 1,
        String = 2,
        KeyValueCollection = 3,
        Undefined = 4,
        Login = 5,
        Subscribe = 6,
        UnSubscribe = 7,
        Level1Quote = 8,
        DatafeedConnected = 9,
        DfConnectionStatus = 10,
        DayOHLCV = 11,
        Level2Quote = 12,
        TSQuote = 13,
        HistoryRequest = 14,
        HistoryResponse = 15,
        TicksRequest = 16,
        TicksResponse = 17,
        DatafeedAccounts = 18,
        DatafeedAccountChanged = 19,
        DatafeedAccountsRequests = 20,
        DatafeedPosition = 21,
        DatafeedPositions = 22,
        DatafeedPositionsRequest = 23,
        OrderChangedEventArgs = 24,
        NewOrderChangedEventArgs = 25,
        RecoveredOrder = 26,
        RecoveredOrders = 27,
        OpenedRecoveredOrdersRequest = 28,
        ClosedRecoveredOrdersRequest = 29,
        CloseOrderRequest = 30,
        OrderOperationCancelAllRequest = 31,
        DfUtcDateTime = 32,
        OrderOperationSubmit = 33,
        OrderOperationReSubmit = 34,
        OrderOperationSubmitResponse = 35,
        OrderOperationReSubmitResponse = 36,
        OrderOperationCancelResponse = 37,
        OrderOperationCancel = 38,
        OrderException = 39,
    }
}
