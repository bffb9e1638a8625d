/*
 * Groups named integer codes into enums for alerts, autocomplete, capacity, customer type, order
 * grouping and type, quote flags, ticks, time and sales, time in force, trade side and volume,
 * each member with an explicit value so casts to and from raw integers don't depend on declaration
 * order.
 */
namespace ValbeZa.TordeLin
{
    public enum MbtAlertLevel
    {
        Critical = 30001,
        Normal = 30000,
        Reinstate = 30002,
    }

    public enum MbtAlertSource
    {
        Account = 30010,
        Internal = 30014,
        Logoff = 30013,
        Ordsrv = 30012,
        User = 30011,
    }

    /// <summary>
    /// Nonzero values are distinct single bits, so options combine with bitwise OR; Autosuggest |
    /// Autoappend gives 3.
    /// </summary>
    public enum MbtAutoCompleteOption
    {
        Autoappend = 2,
        Autosuggest = 1,
        None = 0,
        Updownkeydropslist = 32,
        Usetab = 16,
    }

    /// <summary>
    /// No member is 0, so default(MbtCapacity) holds an unnamed value; the same applies to every
    /// enum here without a zero member.
    /// </summary>
    public enum MbtCapacity
    {
        Agency = 10020,
        Principal = 10021,
    }

    public enum MbtCustomerType
    {
        Retail = 30021,
        Demo = 30022,
    }

    public enum MbtGroupType
    {
        None = 0,
        OrderTriggersAll = 1,
        OrderCancelsAll = 2,
    }

    public enum MbtOrderType
    {
        /// <summary>
        /// Unknown is 0, so an unset MbtOrderType reads as Unknown.
        /// </summary>
        Unknown = 0,
        XDiscretionary = 10043,
        Limit = 10030,
        LimitClose = 10057,
        LimitOpen = 10056,
        LimitStopmkt = 10064,
        LimitTrail = 10054,
        LimitTto = 10050,
        Market = 10031,
        MarketClose = 10039,
        MarketOpen = 10038,
        MarketStop = 10069,
        MarketTrail = 10055,
        MarketTto = 10051,
        Pegged = 10062,
        Reserve = 10040,
        RsvDisc = 10044,
        RsvPegged = 10066,
        RsvTto = 10052,
        StoplmtStop = 10072,
        StoplmtTrail = 10068,
        StoplmtTto = 10067,
        StopLimit = 10033,
        StopMarket = 10032,
        StopTrail = 10065,
        StopTto = 10053,
        TrailingStop = 10034,
        TtoOrder = 10037,
        Vwap = 10063,
    }

    /// <summary>
    /// Separate bits, so shortable and marginable together is 3.
    /// </summary>
    public enum MbtQuoteRecordFlag
    {
        Marginable = 2,
        Shortable = 1,
    }

    public enum MbtTickDirection
    {
        /// <summary>
        /// UpEven is 0 and thus the default.
        /// </summary>
        UpEven = 0,
        Down = 1,
    }

    public enum MbtTimeAndSales
    {
        InsideHours = 30030,
        OutsideHours = 30031,
    }

    public enum MbtTimeInForce
    {
        Gtc = 10008,
        Dayplus = 10009,
        Ioc = 10010,
        Day = 10011,
        Daynb = 10013,
    }

    public enum MbtTradeType
    {
        Buy = 10000,
        Sell = 10001,
        Sellshort = 10002,
        /// <summary>
        /// Covershort equals Buy, so the two compare equal and casting 10000 back cannot tell them
        /// apart.
        /// </summary>
        Covershort = 10000,
    }

    public enum MbtVolumeType
    {
        Normal = 10042,
        Part = 10046,
    }
}
