namespace MdsApi
{
    ///<summary>Indicates the type of a continuation contract accumulation.</summary>
    public enum ContinuationContractAccumulation : int
    {
        ///<summary>Data is back-adjusted.</summary>
        BackAdjust = 0,
        ///<summary>Data is proportionally adjusted.</summary>
        ProportionalAdjust = 1,
        ///<summary>No adjustment applied.</summary>
        NoAdjustment = 2,
    }

    ///<summary>Indicates the confirmation for back adjuster for the
    ///continuous contract</summary>
    public enum ContinuationContractConfirmation : int
    {
        ///<summary>Confirmation is the first trigger</summary>
        FirstTrigger = 0,
        ///<summary>Confirmation is the second trigger</summary>
        SecondTrigger = 1,
        ///<summary>Confirmation is the third trigger</summary>
        ThirdTrigger = 2,
        ///<summary>Confirmation is the fourth trigger</summary>
        FourthTrigger = 3
    }

    ///<summary>Indicates the type of a continuation contract date</summary>
    public enum ContinuationContractFromContDate : int
    {
        ///<summary>Start date used to represent start of contract's life</summary>
        StartOfMonth = 0,
        ///<summary>Background date for Monthly contract</summary>
        EndOfMonth = 1,
        ///<summary>Expiration date of contract</summary>
        ExpirationDate = 2
    }

    ///<summary>Indicates the type of histroy period for Continuation Contract
    ///history</summary>
    public enum ContinuationContractHistoryPeriod : int
    {
        ///<summary>Daily period</summary>
        Daily = 1,
        ///<summary>Weekly period</summary>
        Weekly = 2,
        ///<summary>Montly period</summary>
        Monthly = 3,
        ///<summary>Intraday period</summary>
        Intraday = 4
    }

    ///<summary>Indicates the type of pricing for Continuation Contract price
    ///distribution </summary>
    public enum ContinuationContractPricing : int
    {
        ///<summary>Close Old to Close New yesterdays</summary>
        CloseOldCloseNew = 0,
        ///<summary>Trade today open on old; yesterdays close on new</summary>
        OpenOldOpenNew = 1,
        ///<summary>Close Old to Open New day before Roll Date</summary>
        CloseOldOpenNew = 2
    }

    ///<summary>Indicates the time of a Continuation Contract update</summary>
    public enum ContinuationContractTiming : int
    {
        ///<summary>Before trigger date</summary>
        Anticipate = 0,
        ///<summary>On the trigger date</summary>
        PriceData = 1,
        ///<summary>After the trigger date is confirmed</summary>
        WhenKnown = 2
    }

    ///<summary>Indicates the trigger of Continuation Contract trigger . </summary>
    public enum ContinuationContractTrigger : int
    {
        ///<summary>Data value</summary>
        Date = 0,
        ///<summary>Open Interest value</summary>
        OpenInterest = 1,
        ///<summary>Data volume </summary>
        Volume = 2,
        ///<summary>Open Interest and data volume</summary>
        OpenInterestAndVolume = 3,
        ///<summary>Open Interest or data volume</summary>
        OpenInterestOrVolume = 4
    }

    ///<summary>Indicates the data quality codes</summary>
    public enum DataQuality : int
    {
        ///<summary>Data quality unknown</summary>
        Unknown = -1,
        ///<summary>Real time Level 2 market data</summary>
        Level2 = 0,
        ///<summary>Real time or delayed market data</summary>
        RealtimeOrDelayed = 1,
        ///<summary>End of trading session data</summary>
        EndOfTradingSession = 2,
        ///<summary>End of day data</summary>
        EndOfDay = 3,
        ///<summary>Data without bid/ask information</summary>
        DisallowBidAsk = 4,
        ///<summary>Daily End of Day data</summary>
        EndOfDayDaily = 5,
        ///<summary>Daily End of Trading Session data</summary>
        EndOfTradingSessionDaily = 6,
        ///<summary>Disallow volume</summary>
        DisallowVolume = 7,
        ///<summary>Disallow volume bid ask</summary>
        DisallowVolumeBidAsk = 8
    }

    ///<summary>Indicates the datafeed status codes</summary>
    public enum DatafeedStatus : int
    {
        ///<summary>Datafeed status unknown</summary>
        Undefined = -1,
        ///<summary>Datafeed online</summary>
        Online = 0,
        ///<summary>Datafeed offline</summary>
        Offline = 1
    }

    ///<summary>Indicates the Delay type id codes</summary>
    public enum DelayTypeID : int
    {
        ///<summary>Delay type unknown</summary>
        Undefined = -1,
        ///<summary>Real time level 2 market data</summary>
        Level2 = 0,
        ///<summary>Real time or delay market data</summary>
        RealtimeOrDelayed = 1,
        ///<summary>End of trading session data</summary>
        EndOfTradingSession = 2,
        ///<summary>End of day data</summary>
        EndOfDay = 3,
        ///<summary>Data without bid/ask information</summary>
        DisallowBidAsk = 4,
        ///<summary>Daily End of day data</summary>
        EODDaily = 5,
        ///<summary>Daily End of trading session data</summary>
        EOTSDaily = 6,
        ///<summary>Disallow volume</summary>
        DisallowVolume = 7,
        ///<summary>Disallow volume bid ask</summary>
        DisallowVolumeBidAsk = 8,
        ///<summary>Disallow VWAP bid ask</summary>
        DisallowVWAPBidAsk = 9,
        ///<summary>Disallow VWAP</summary>
        DisallowVWAP = 10
    }

    ///<summary>Indicates an error code</summary>
    public enum ErrorCode : int
    {
        ///<summary>The OK state of error, contains no error</summary>
        None = -1,
        ///<summary>Stream server error</summary>
        SSError = 0,
        ///<summary>Server that you're connected to is being busy. Please try again later</summary>
        SSErrorServerBusy = 1,
        ///<summary>Stream server warning</summary>
        SSWarning = 2,
        ///<summary>Service informational message</summary>
        SSInfo = 3,
        ///<summary>Statistical information about MDS Tables</summary>
        SSStat = 4,
        ///<summary>Connection timeout</summary>
        SSTimeout = 5,
        ///<summary>Cmmon error</summary>
        Error = 6,
        ///<summary>Warning message</summary>
        Warning = 7,
        ///<summary>Do not use! Reserved for MDSAPI internal notifications</summary>
        OK = 8,
        ///<summary>Subscription update confirmation</summary>
        SubcriptionUpdateConfirmation = 9,
        ///<summary>Unsubscription confirmation</summary>
        UnsubscriptionConfirmation = 10,
        ///<summary>Unsubscription update confirmation</summary>
        UnsubscriptionUpdateConfirmation = 11
    }

    ///<summary>Indicates an extended error code</summary>
    public enum ExtendedErrorCode : int
    {
        ///<summary>initialization state, contains no error</summary>
        None = -1,
        ///<summary>User has reached subscription limit</summary>
        SubscriptionLimitError = 0,
        ///<summary>No symbol in original data structure</summary>
        NoSymbol = 1,
        ///<summary>User's login information is invalid or expired</summary>
        NotLoggedIn = 2,
        ///<summary>Server is down, please try again later</summary>
        ServerDown = 3,
        ///<summary>Data for symbol is not allowed. May be caused due to invalid
        ///entitlements/permissions</summary>
        SymbolNotAllowed = 4,
        ///<summary>Root symbol for API does not exist</summary>
        RootSymbolNotExists = 5
    }
}
