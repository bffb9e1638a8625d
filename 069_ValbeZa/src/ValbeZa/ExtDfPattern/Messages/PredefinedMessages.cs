/*
 * Numbers the predefined message kinds with byte codes, the same width as IMessage.Type, so a kind
 * casts directly to and from that byte. The codes run consecutively from 0 to 39.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// Renumbering an entry changes the byte it casts to, so new kinds go after 39, within the byte
    /// limit of 255.
    /// </summary>
    public enum PredefinedMessages : byte
    {
        /// <summary>
        /// Zero is the enum default, so an unassigned value reads as CloseMsg.
        /// </summary>
        CloseMsg = 0,
        ExceptionMsg = 1,
        StringMsg = 2,
        KeyValueCollectionMsg = 3,
        UndefinedMsg = 4,
        LoginMsg = 5,
        SubscribeMsg = 6,
        UnSubscribeMsg = 7,
        Level1QuoteMsg = 8,
        DatafeedConnectedMsg = 9,
        DfConnectionStatusMsg = 10,
        DayOHLCVMsg = 11,
        Level2QuoteMsg = 12,
        TSQuoteMsg = 13,
        HistoryRequestMsg = 14,
        HistoryResponseMsg = 15,
        TicksRequestMsg = 16,
        TicksResponseMsg = 17,
        DatafeedAccountsMsg = 18,
        DatafeedAccountChangedMsg = 19,
        DatafeedAccountsRequestsMsg = 20,
        DatafeedPositionMsg = 21,
        DatafeedPositionsMsg = 22,
        DatafeedPositionsRequestMsg = 23,
        OrderChangedEventArgsMsg = 24,
        NewOrderChangedEventArgsMsg = 25,
        RecoveredOrderMsg = 26,
        RecoveredOrdersMsg = 27,
        OpenedRecoveredOrdersRequestMsg = 28,
        ClosedRecoveredOrdersRequestMsg = 29,
        CloseOrderRequest = 30,
        OrderOperationCancelAllRequest = 31,
        DfUtcDateTimeMsg = 32,
        OrderOperationSubmitMsg = 33,
        OrderOperationReSubmitMsg = 34,
        OrderOperationSubmitResponseMsg = 35,
        OrderOperationReSubmitResponseMsg = 36,
        OrderOperationCancelResponseMsg = 37,
        OrderOperationCancelMsg = 38,
        OrderExceptionMsg = 39,
    }
}
