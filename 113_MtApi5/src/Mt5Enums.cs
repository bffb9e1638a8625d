namespace MtApi5
{
    // The terminal's enumerations, with the members this library and its callers use. Their values are the
    // terminal's own, as its experts send them.

    public enum ENUM_ACCOUNT_MARGIN_MODE
    {
        ACCOUNT_MARGIN_MODE_RETAIL_NETTING = 0,
        ACCOUNT_MARGIN_MODE_EXCHANGE = 1,
        ACCOUNT_MARGIN_MODE_RETAIL_HEDGING = 2
    }

    public enum ENUM_ACCOUNT_TRADE_MODE
    {
        ACCOUNT_TRADE_MODE_DEMO = 0,
        ACCOUNT_TRADE_MODE_CONTEST = 1,
        ACCOUNT_TRADE_MODE_REAL = 2
    }

    public enum ENUM_BOOK_TYPE
    {
        BOOK_TYPE_SELL = 1,
        BOOK_TYPE_BUY = 2,
        BOOK_TYPE_SELL_MARKET = 3,
        BOOK_TYPE_BUY_MARKET = 4
    }

    public enum ENUM_DEAL_ENTRY
    {
        DEAL_ENTRY_IN = 0,
        DEAL_ENTRY_OUT = 1
    }

    public enum ENUM_DEAL_TYPE
    {
        DEAL_TYPE_BUY = 0,
        DEAL_TYPE_SELL = 1,
        DEAL_TYPE_BALANCE = 2
    }

    public enum ENUM_ORDER_REASON
    {
        ORDER_REASON_CLIENT = 0
    }

    public enum ENUM_ORDER_STATE
    {
        ORDER_STATE_STARTED = 0,
        ORDER_STATE_PLACED = 1,
        ORDER_STATE_CANCELED = 2,
        ORDER_STATE_PARTIAL = 3,
        ORDER_STATE_FILLED = 4,
        ORDER_STATE_REJECTED = 5,
        ORDER_STATE_EXPIRED = 6,
        ORDER_STATE_REQUEST_ADD = 7,
        ORDER_STATE_REQUEST_MODIFY = 8,
        ORDER_STATE_REQUEST_CANCEL = 9
    }

    public enum ENUM_ORDER_TYPE
    {
        ORDER_TYPE_BUY = 0,
        ORDER_TYPE_SELL = 1,
        ORDER_TYPE_BUY_LIMIT = 2,
        ORDER_TYPE_SELL_LIMIT = 3,
        ORDER_TYPE_BUY_STOP = 4,
        ORDER_TYPE_SELL_STOP = 5,
        ORDER_TYPE_BUY_STOP_LIMIT = 6,
        ORDER_TYPE_SELL_STOP_LIMIT = 7
    }

    public enum ENUM_ORDER_TYPE_FILLING
    {
        ORDER_FILLING_FOK = 0,
        ORDER_FILLING_IOC = 1
    }

    public enum ENUM_ORDER_TYPE_TIME
    {
        ORDER_TIME_GTC = 0,
        ORDER_TIME_DAY = 1,
        ORDER_TIME_SPECIFIED = 2,
        ORDER_TIME_SPECIFIED_DAY = 3
    }

    public enum ENUM_POSITION_TYPE
    {
        POSITION_TYPE_BUY = 0,
        POSITION_TYPE_SELL = 1
    }

    public enum ENUM_SYMBOL_CALC_MODE
    {
        SYMBOL_CALC_MODE_FOREX = 0,
        SYMBOL_CALC_MODE_FUTURES = 1,
        SYMBOL_CALC_MODE_CFD = 2,
        SYMBOL_CALC_MODE_CFDINDEX = 3,
        SYMBOL_CALC_MODE_CFDLEVERAGE = 4,
        SYMBOL_CALC_MODE_FOREX_NO_LEVERAGE = 5,
        SYMBOL_CALC_MODE_EXCH_STOCKS = 32,
        SYMBOL_CALC_MODE_EXCH_FUTURES = 33,
        SYMBOL_CALC_MODE_EXCH_FUTURES_FORTS = 34,
        SYMBOL_CALC_MODE_SERV_COLLATERAL = 64
    }

    public enum ENUM_SYMBOL_TRADE_MODE
    {
        SYMBOL_TRADE_MODE_DISABLED = 0,
        SYMBOL_TRADE_MODE_LONGONLY = 1,
        SYMBOL_TRADE_MODE_SHORTONLY = 2,
        SYMBOL_TRADE_MODE_CLOSEONLY = 3,
        SYMBOL_TRADE_MODE_FULL = 4
    }

    public enum ENUM_TIMEFRAMES
    {
        PERIOD_M1 = 1,
        PERIOD_H1 = 16385,
        PERIOD_D1 = 16408,
        PERIOD_W1 = 32769,
        PERIOD_MN1 = 49153
    }

    public enum ENUM_TRADE_REQUEST_ACTIONS
    {
        TRADE_ACTION_DEAL = 1,
        TRADE_ACTION_PENDING = 5,
        TRADE_ACTION_MODIFY = 7,
        TRADE_ACTION_REMOVE = 8
    }

    public enum ENUM_TRADE_RETCODE
    {
        TRADE_RETCODE_REQUOTE = 10004,
        TRADE_RETCODE_REJECT = 10006,
        TRADE_RETCODE_CANCEL = 10007,
        TRADE_RETCODE_PLACED = 10008,
        TRADE_RETCODE_DONE = 10009,
        TRADE_RETCODE_DONE_PARTIAL = 10010,
        TRADE_RETCODE_ERROR = 10011,
        TRADE_RETCODE_TIMEOUT = 10012,
        TRADE_RETCODE_INVALID = 10013,
        TRADE_RETCODE_INVALID_VOLUME = 10014,
        TRADE_RETCODE_INVALID_PRICE = 10015,
        TRADE_RETCODE_INVALID_STOPS = 10016,
        TRADE_RETCODE_TRADE_DISABLED = 10017,
        TRADE_RETCODE_MARKET_CLOSED = 10018,
        TRADE_RETCODE_NO_MONEY = 10019,
        TRADE_RETCODE_PRICE_OFF = 10021,
        TRADE_RETCODE_INVALID_EXPIRATION = 10022,
        TRADE_RETCODE_SERVER_DISABLES_AT = 10026,
        TRADE_RETCODE_CLIENT_DISABLES_AT = 10027,
        TRADE_RETCODE_LOCKED = 10028,
        TRADE_RETCODE_FROZEN = 10029,
        TRADE_RETCODE_INVALID_FILL = 10030,
        TRADE_RETCODE_CONNECTION = 10031,
        TRADE_RETCODE_ONLY_REAL = 10032,
        TRADE_RETCODE_LIMIT_ORDERS = 10033,
        TRADE_RETCODE_LIMIT_VOLUME = 10034,
        TRADE_RETCODE_INVALID_ORDER = 10035,
        TRADE_RETCODE_POSITION_CLOSED = 10036,
        TRADE_RETCODE_INVALID_CLOSE_VOLUME = 10038,
        TRADE_RETCODE_CLOSE_ORDER_EXIST = 10039,
        TRADE_RETCODE_LIMIT_POSITIONS = 10040,
        TRADE_RETCODE_REJECT_CANCEL = 10041,
        TRADE_RETCODE_LONG_ONLY = 10042,
        TRADE_RETCODE_SHORT_ONLY = 10043,
        TRADE_RETCODE_CLOSE_ONLY = 10044,
        TRADE_RETCODE_FIFO_CLOSE = 10045
    }

    /// <summary>The commands of the connector service; the terminal's service answers them by number.</summary>
    public enum Mt5CommandType
    {
        Ping = 0,
        AddExpert = 1,
        RemoveExpert = 2,
        GetAccount = 3,
        GetActiveOrders = 4,
        GetHistoryOrders = 5,
        GetAllPositions = 6,
        GetContractSize = 7,
        GetAllSymbols = 8,
        CopyRates = 9,
        CopyTicksRange = 10,
        MarketBookAdd = 11,
        MarketBookRelease = 12,
        OrderSend = 13,
        GetQuotes = 14
    }

    /// <summary>The events the connector service sends to its client.</summary>
    public enum Mt5EventType
    {
        NewTick = 1,
        TraceMessage = 2
    }

    /// <summary>Why the terminal closed an expert.</summary>
    public enum ExpertCloseReason
    {
        CloseByExpert = 0,
        CloseByTerminal = 1,
        CloseByParameters = 2,
        CloseByAccountChanged = 3,
        CloseByTemplate = 4,
        CloseByInitFailed = 5
    }

    /// <summary>Order matters: the client compares states (connecting or connected is past disconnected).</summary>
    public enum Mt5ConnectionState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Failed = 3
    }
}
