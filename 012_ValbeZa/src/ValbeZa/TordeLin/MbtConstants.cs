/*
 * Names the numeric and string codes used when talking to the broker: order routes, tick
 * directions, trade sides, time-in-force, capacity, order types, alert levels and sources,
 * customer types, volume types, quote flags, autocomplete options and the endings that mark PVD
 * symbols. All members are compile-time constants, so their values are copied into any code that
 * uses them.
 */
namespace ValbeZa.TordeLin
{
    public static class MbtConstants
    {
        public const string OrderRoutesMbtx = "MBTX";

        public const int TickDirectionUpEven = 0;

        public const int TickDirectionDown = 1;

        /// <summary>
        /// Trade type, time-in-force, capacity, order type and volume type codes lie in the 10000
        /// range, and alert, time-and-sales and customer type codes lie in the 30000 range. All are
        /// plain int, so the compiler will not catch a code from one group passed where another is
        /// expected.
        /// </summary>
        public const int TradeTypeBuy = 10000;

        public const int TradeTypeSell = 10001;

        public const int TradeTypeSellshort = 10002;

        public const int TimeInForceGtc = 10008;

        public const int TimeInForceDayplus = 10009;

        public const int TimeInForceIoc = 10010;

        public const int TimeInForceDay = 10011;

        public const int TimeInForceDaynb = 10013;

        public const int CapacityAgency = 10020;

        public const int CapacityPrincipal = 10021;

        public const int TimeAndSalesInsideHours = 30030;

        public const int TimeAndSalesOutsideHours = 30031;

        public const int OrderTypeDiscretionary = 10043;

        public const int OrderTypeLimit = 10030;

        public const int OrderTypeLimitClose = 10057;

        public const int OrderTypeLimitOpen = 10056;

        public const int OrderTypeLimitStopmkt = 10064;

        public const int OrderTypeLimitTrail = 10054;

        public const int OrderTypeLimitTto = 10050;

        public const int OrderTypeMarket = 10031;

        public const int OrderTypeMarketClose = 10039;

        public const int OrderTypeMarketOpen = 10038;

        public const int OrderTypeMarketStop = 10069;

        public const int OrderTypeMarketTrail = 10055;

        public const int OrderTypeMarketTto = 10051;

        public const int OrderTypePegged = 10062;

        public const int OrderTypeReserve = 10040;

        public const int OrderTypeRsvDisc = 10044;

        public const int OrderTypeRsvPegged = 10066;

        public const int OrderTypeRsvTto = 10052;

        public const int OrderTypeStoplmtStop = 10072;

        public const int OrderTypeStoplmtTrail = 10068;

        public const int OrderTypeStoplmtTto = 10067;

        public const int OrderTypeStopLimit = 10033;

        public const int OrderTypeStopMarket = 10032;

        public const int OrderTypeStopTrail = 10065;

        public const int OrderTypeStopTto = 10053;

        public const int OrderTypeTrailingStop = 10034;

        public const int OrderTypeTtoOrder = 10037;

        public const int OrderTypeVwap = 10063;

        public const int AlertLevelCrit = 30001;

        public const int AlertLevelNormal = 30000;

        public const int AlertLevelReinstate = 30002;

        public const int AlertSourceAcct = 30010;

        public const int AlertSourceInternal = 30014;

        public const int AlertSourceLogoff = 30013;

        public const int AlertSourceOrdsrv = 30012;

        public const int AlertSourceUser = 30011;

        public const int CustomerTypeRetail = 30021;

        public const int CustomerTypeDemo = 30022;

        public const int VolumeTypeNormal = 10042;

        public const int VolumeTypePart = 10046;

        /// <summary>
        /// The two quote flags are separate bits, so a record can carry both and each is tested
        /// with a bitwise AND.
        /// </summary>
        public const int QuoteRecordFlagMarginable = 2;

        public const int QuoteRecordFlagShortable = 1;

        public const int AutoCompleteOptionAutoappend = 2;

        public const int AutoCompleteOptionAutosuggest = 1;

        /// <summary>
        /// The autocomplete options other than None are distinct powers of two, so they can be
        /// combined with a bitwise OR; None sets no bit.
        /// </summary>
        public const int AutoCompleteOptionNone = 0;

        public const int AutoCompleteOptionUpdownkeydropslist = 32;

        public const int AutoCompleteOptionUsetab = 16;

        public const int ReserveDisplayQty = 0;

        /// <summary>
        /// Both endings are four characters with a leading space, matching PvdShortEndingLen;
        /// MbtHelper strips that many from either, so "ABC (B)" of length 7 yields "ABC".
        /// </summary>
        public const string PvdLongEnding = " (B)";

        public const string PvdShortEnding = " (S)";

        public const int PvdShortEndingLen = 4;
    }
}
