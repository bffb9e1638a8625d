/*
 * Translates between the plugin's trading types and MtApi5 types in both directions. For outgoing
 * orders, ToMqlTradeRequest combines GetSendAction, GetOrderType, GetOrderExpiration and
 * GetFillType with a symbol from the instrument resolver, the only instance state; the static
 * helpers need no instance. For incoming data, the GetAlronia methods map MT5 order states, types,
 * directions, time-in-force values, positions, symbol calculation modes and currency text to
 * plugin enums. GetRejectReason turns a trade return code into a reason and a message. GetQuantity
 * and GetVolume convert between lots and units and undo each other apart from rounding.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ValbeZa.Plugins;
using MtApi5;

namespace ValbeZa.MetnorneTix5
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class MT5Converter
    {
        internal static readonly ulong ALRONIA_MAGIC_NUMBER = 777;
        /// <summary>
        /// Used only by ToMqlTradeRequest to turn the order's instrument into an MT5 symbol name.
        /// </summary>
        private readonly InstrumentResolver _instrumentResolver;
        public MT5Converter(InstrumentResolver instrumentResolver)
        {
            _instrumentResolver = instrumentResolver;
        }

        /// <summary>
        /// Plain and market sell entries of the book are both asks, and plain and market buy
        /// entries are both bids; any other book type throws ArgumentOutOfRangeException.
        /// </summary>
        public static Level2UpdateType GetLevel2UpdateType(MtApi5.ENUM_BOOK_TYPE bookType)
        {
            switch (bookType)
            {
                case ENUM_BOOK_TYPE.BOOK_TYPE_SELL:
                case ENUM_BOOK_TYPE.BOOK_TYPE_SELL_MARKET:
                    return Level2UpdateType.Ask;
                case ENUM_BOOK_TYPE.BOOK_TYPE_BUY:
                case ENUM_BOOK_TYPE.BOOK_TYPE_BUY_MARKET:
                    return Level2UpdateType.Bid;
                default:
                    throw new ArgumentOutOfRangeException("bookType");
            }
        }
        #region Alronia Datafeed <--> MT5

        public MtApi5.ENUM_ORDER_TYPE_TIME GetOrderExpiration(ITradingOrder order)
        {
            switch (order.Tif)
            {
                case TimeInForce.Day:
                        return MtApi5.ENUM_ORDER_TYPE_TIME.ORDER_TIME_DAY;
                case TimeInForce.Gtd:
                        return MtApi5.ENUM_ORDER_TYPE_TIME.ORDER_TIME_SPECIFIED;
                case TimeInForce.Gtc:
                        return MtApi5.ENUM_ORDER_TYPE_TIME.ORDER_TIME_GTC;
                case TimeInForce.Ioc:
                        // IOC gets no expiration of its own and is sent as a day order; its
                        // immediate-or-cancel behaviour comes from GetFillType, which returns
                        // ORDER_FILLING_IOC for it.
                        return MtApi5.ENUM_ORDER_TYPE_TIME.ORDER_TIME_DAY;
                default:
                    throw new ArgumentOutOfRangeException("Tif");
            }
        }

        /// <summary>
        /// Picks the MT5 type from both the order type and the direction; for example, Stop with
        /// Sell gives ORDER_TYPE_SELL_STOP.
        /// </summary>
        public MtApi5.ENUM_ORDER_TYPE GetOrderType(ITradingOrder order)
        {
            var type = order.Type;
            switch (type)
            {
                case OrderType.Market:
                    if (order.OrderDirection == OrderDirection.Buy)
                        return  MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_BUY;
                    if (order.OrderDirection == OrderDirection.Sell)
                    	return MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_SELL;
                    // A direction that is neither Buy nor Sell breaks out of the switch, as does
                    // an unlisted order type, and both reach the throw at the end.
                    break;
                case OrderType.Limit:
                    if (order.OrderDirection == OrderDirection.Buy)
                        return MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_BUY_LIMIT;
                    if (order.OrderDirection == OrderDirection.Sell)
                    	return MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_SELL_LIMIT;
                    break;
                case OrderType.Stop:
                    if (order.OrderDirection == OrderDirection.Buy)
                        return MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP;
                    if (order.OrderDirection == OrderDirection.Sell)
                    	return MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP;
                    break;
                case OrderType.StopLimit:
                    if (order.OrderDirection == OrderDirection.Buy)
                        return MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP_LIMIT;
                    if (order.OrderDirection == OrderDirection.Sell)
                        return MtApi5.ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP_LIMIT;
                    break;
            }
            throw new ArgumentOutOfRangeException("Type");
        }

        /// <summary>
        /// Market orders are executed at once as deals; limit, stop and stop-limit orders are
        /// placed as pending orders.
        /// </summary>
        public MtApi5.ENUM_TRADE_REQUEST_ACTIONS GetSendAction(ITradingOrder order)
        {
            switch (order.Type)
            {
                case OrderType.Limit:
                case OrderType.Stop:
                case OrderType.StopLimit:
                    return MtApi5.ENUM_TRADE_REQUEST_ACTIONS.TRADE_ACTION_PENDING;
                case OrderType.Market:
                    return MtApi5.ENUM_TRADE_REQUEST_ACTIONS.TRADE_ACTION_DEAL;
                default:
                    throw new ArgumentOutOfRangeException("Type");
            }
        }

        /// <summary>
        /// Only IOC orders get ORDER_FILLING_IOC; every other time-in-force, including Day and GTC,
        /// is sent as fill-or-kill.
        /// </summary>
        public MtApi5.ENUM_ORDER_TYPE_FILLING GetFillType(ITradingOrder order)
        {
            if (order.Tif == TimeInForce.Ioc)
                return MtApi5.ENUM_ORDER_TYPE_FILLING.ORDER_FILLING_IOC;
            return MtApi5.ENUM_ORDER_TYPE_FILLING.ORDER_FILLING_FOK;
        }

        /// <summary>
        /// Converts lots to units: volume times contract size, then times the divider only when
        /// IsValidQuantityDivider accepts it, rounded half away from zero. For example, 0.5 lots
        /// with contract size 100000 and divider 0 gives 50000, because 0 is rejected; with divider
        /// 10 it gives 500000. A product of 2.5 rounds to 3.
        /// </summary>
        public int GetQuantity(double volume, double contractSize, int quantityDivider)
        {
            var quantity = volume * contractSize;
            if (IsValidQuantityDivider(quantityDivider))
                quantity = quantity * quantityDivider;

            return (int) Math.Round(quantity, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Inverse of GetQuantity, without rounding: 500000 units with contract size 100000 and
        /// divider 10 give 5 and then 0.5 lots. A contract size of 0 yields infinity or NaN rather
        /// than an exception.
        /// </summary>
        public double GetVolume(int quantity, double contractSize, int quantityDivider)
        {
            var volume = quantity/contractSize;
            if (IsValidQuantityDivider(quantityDivider))
                volume = volume/quantityDivider;

            return volume;
        }

        /// <summary>
        /// Builds the MT5 request from the order and a volume already in lots. Stop-loss,
        /// take-profit and ticket start at 0, and the comment carries the temporary order number
        /// from GetTempOrderNumber.
        /// </summary>
        public MtApi5.MqlTradeRequest ToMqlTradeRequest(ITradingOrder order, double volume)
        {
            var request = new MtApi5.MqlTradeRequest
            {
                Action = GetSendAction(order),
                Type = GetOrderType(order),
                Symbol = _instrumentResolver.GetSymbol(order.Instrument),
                Type_time = GetOrderExpiration(order),
                Volume = volume,
                Price = order.Price,
                Sl = 0,
                Tp = 0,
                Order = 0,
                Type_filling = GetFillType(order),
                Comment = GetTempOrderNumber(order)
            };

            // For a stop-limit order, the order's Price is the limit price and goes to Stoplimit,
            // while the next step moves StopPrice into Price as the trigger. For example, a buy
            // stop-limit with StopPrice 1.1050 and Price 1.1040 sends Price 1.1050 and Stoplimit
            // 1.1040.
            if (order.Type == OrderType.StopLimit)
                request.Stoplimit = order.Price;

            // Stop and stop-limit orders are sent at their stop price, which overwrites the Price
            // set in the initializer; limit and market orders keep order.Price.
            if (order.Type == OrderType.Stop || order.Type == OrderType.StopLimit)
                request.Price = order.StopPrice;

            // Expiration is set only for GTD, which matches the ORDER_TIME_SPECIFIED returned by
            // GetOrderExpiration; other orders leave it at its default.
            if (order.Tif == TimeInForce.Gtd)
                request.Expiration = order.Gtd;

            // A non-blank order number that does not start with the temporary comment prefix
            // (compared ignoring case) is taken as an existing MT5 ticket. It must parse as a
            // ulong, or ulong.Parse throws. Temporary numbers such as "ValbeZa TradeRequest 42"
            // are skipped, and Order stays 0.
            if (!string.IsNullOrWhiteSpace(order.OrderNumber) && !order.OrderNumber.StartsWith(MT5Constants.AlroniaOrderComment, StringComparison.InvariantCultureIgnoreCase))
                request.Order = ulong.Parse(order.OrderNumber);

            return request;
        }

        /// <summary>
        /// For Id 42 this gives "ValbeZa TradeRequest 42".
        /// </summary>
        public static string GetTempOrderNumber(ITradingOrder order)
        {
            // Uses the same prefix that ToMqlTradeRequest checks, so a temporary number is never
            // parsed as a ticket.
            return string.Format("{0} {1}", MT5Constants.AlroniaOrderComment, order.Id);
        }

        /// <summary>
        /// For Id 42 and a market order this gives "ValbeZa TradeRequest 42_TRADE_ACTION_DEAL".
        /// </summary>
        public static string GetSendOrderRequestId(ITradingOrder order, MtApi5.ENUM_TRADE_REQUEST_ACTIONS action)
        {
            return string.Format("{0} {1}_{2}", MT5Constants.AlroniaOrderComment, order.Id, action);
        }

        /// <summary>
        /// Pending MT5 states, including outstanding add and modify requests, count as Accepted. A
        /// pending cancel request already counts as Cancelled, and an expired order counts as
        /// Rejected. Any other state yields Unknown instead of throwing.
        /// </summary>
        public OrderState GetAlroniaOrderState(MtApi5.ENUM_ORDER_STATE orderState)
        {
            switch (orderState)
            {
                case ENUM_ORDER_STATE.ORDER_STATE_STARTED:
                case ENUM_ORDER_STATE.ORDER_STATE_PLACED:
                case ENUM_ORDER_STATE.ORDER_STATE_REQUEST_ADD:
                case ENUM_ORDER_STATE.ORDER_STATE_REQUEST_MODIFY:
                    return OrderState.Accepted;
                case ENUM_ORDER_STATE.ORDER_STATE_FILLED:
                    return OrderState.Filled;
                case ENUM_ORDER_STATE.ORDER_STATE_CANCELED:
                case ENUM_ORDER_STATE.ORDER_STATE_REQUEST_CANCEL:
                    return OrderState.Cancelled;
                case ENUM_ORDER_STATE.ORDER_STATE_PARTIAL:
                    return OrderState.PartFilled;
                case ENUM_ORDER_STATE.ORDER_STATE_REJECTED:
                case ENUM_ORDER_STATE.ORDER_STATE_EXPIRED:
                    return OrderState.Rejected;
                default:
                    return OrderState.Unknown;
            }
        }

        /// <summary>
        /// Buy and sell variants collapse to one plugin type, with the direction taken separately
        /// by GetAlroniaOrderDirection; any unlisted MT5 type throws.
        /// </summary>
        public Plugins.OrderType GetAlroniaOrderType(MtApi5.ENUM_ORDER_TYPE orderType)
        {
            switch (orderType)
            {
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY:
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL:
                    return OrderType.Market;
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY_LIMIT:
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL_LIMIT:
                    return OrderType.Limit;
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP_LIMIT:
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP_LIMIT:
                    return OrderType.StopLimit;
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP:
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP:
                    return OrderType.Stop;
                default:
                    throw new ArgumentOutOfRangeException("orderType");
            }
        }

        /// <summary>
        /// Covers the same eight MT5 types as GetAlroniaOrderType, so both methods throw for the
        /// same inputs.
        /// </summary>
        public Plugins.OrderDirection GetAlroniaOrderDirection(MtApi5.ENUM_ORDER_TYPE orderType)
        {
            switch (orderType)
            {
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY:
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY_LIMIT:
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP:
                case ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP_LIMIT:
                    return OrderDirection.Buy;
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL:
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL_LIMIT:
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP:
                case ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP_LIMIT:
                    return OrderDirection.Sell;
                default:
                    throw new ArgumentOutOfRangeException("orderType");
            }
        }

        /// <summary>
        /// Both specified-time modes become Gtd. Any unlisted value falls back to Day instead of
        /// throwing, unlike the order-type mappers.
        /// </summary>
        public TimeInForce GetAlroniaTif(MtApi5.ENUM_ORDER_TYPE_TIME type)
        {
            switch (type)
            {
                case ENUM_ORDER_TYPE_TIME.ORDER_TIME_DAY:
                    return TimeInForce.Day;
                case ENUM_ORDER_TYPE_TIME.ORDER_TIME_GTC:
                    return TimeInForce.Gtc;
                case ENUM_ORDER_TYPE_TIME.ORDER_TIME_SPECIFIED:
                case ENUM_ORDER_TYPE_TIME.ORDER_TIME_SPECIFIED_DAY:
                    return TimeInForce.Gtd;
                default:
                    return TimeInForce.Day;
            }
        }

        /// <summary>
        /// A position counts as long or short only when its volume is positive and its type is buy
        /// or sell; zero or negative volume, or any other type, gives Flat.
        /// </summary>
        public PositionType GetAlroniaPositionType(MtApi5.MqlPosition position)
        {
            if (position.Volume > 0)
            {
                switch (position.Type)
                {
                    case MtApi5.ENUM_POSITION_TYPE.POSITION_TYPE_BUY:
                        return PositionType.Long;
                    case MtApi5.ENUM_POSITION_TYPE.POSITION_TYPE_SELL:
                        return PositionType.Short;
                }
            }

            return PositionType.Flat;
        }

        /// <summary>
        /// Returns the plugin reason together with a message. The general failure codes keep the
        /// reason None and only fill in the message; the price-related codes set IncorrectPrice
        /// with an empty message. A null code, or any unlisted code such as TRADE_RETCODE_DONE,
        /// gives None with an empty string.
        /// </summary>
        public Tuple<OrderRejectReason, string> GetRejectReason(ENUM_TRADE_RETCODE? retCode, string comment, ulong? orderTicket = null)
        {
            var desc = string.Empty;
            var reason = OrderRejectReason.None;

            switch (retCode)
            {
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_REJECT:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_CANCEL:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_ERROR:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_TIMEOUT:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_VOLUME:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_TRADE_DISABLED:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_EXPIRATION:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_SERVER_DISABLES_AT:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_CLIENT_DISABLES_AT:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_LOCKED:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_FROZEN:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_FILL:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_CONNECTION:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_ONLY_REAL:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_ORDER:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_POSITION_CLOSED:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_CLOSE_VOLUME:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_CLOSE_ORDER_EXIST:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_REJECT_CANCEL:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_LONG_ONLY:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_SHORT_ONLY:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_CLOSE_ONLY:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_FIFO_CLOSE:
                    // A null ticket formats as empty text, for example "Error occured:
                    // TRADE_RETCODE_REJECT. Order: . Comment: x.".
                    desc = string.Format("Error occured: {0}. Order: {1}. Comment: {2}.", retCode, orderTicket, comment);
                    break;
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_REQUOTE:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_PRICE:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_STOPS:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_PRICE_OFF:
                    reason = OrderRejectReason.IncorrectPrice;
                    break;
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_MARKET_CLOSED:
                    reason = OrderRejectReason.MarketClosed;
                    desc = "Market Closed";
                    break;
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_NO_MONEY:
                    reason = OrderRejectReason.NotEnoughMoney;
                    // The broker comment is preferred; when it is blank, the code name is used
                    // instead, for example "TRADE_RETCODE_NO_MONEY".
                    desc = string.IsNullOrWhiteSpace(comment) ? retCode.ToString() : comment;
                    break;
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_LIMIT_ORDERS:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_LIMIT_VOLUME:
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_LIMIT_POSITIONS:
                    reason = OrderRejectReason.OrderLimitReached;
                    // Limit codes pass the comment through unchanged, so the message is null when
                    // the comment is null.
                    desc = comment;
                    break;
            }

            return Tuple.Create(reason, desc);
        }

        /// <summary>
        /// Minute and hour periods are found by offsetting from PERIOD_M1 or PERIOD_H1; for
        /// example, 5 minutes gives PERIOD_M1 + 4. No range check is made, so the result depends on
        /// the enum's numbering, and a count without a matching member yields an unnamed value. Day
        /// and week ignore PeriodicityValue, and month, quarter and year all map to PERIOD_MN1.
        /// </summary>
        public static MtApi5.ENUM_TIMEFRAMES ToMTTimeFrame(ITimeFrame timeFrame)
        {
            switch (timeFrame.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Minute:
                    return ENUM_TIMEFRAMES.PERIOD_M1 + timeFrame.PeriodicityValue - 1;
                case DatafeedHistoryPeriodicity.Hour:
                    return ENUM_TIMEFRAMES.PERIOD_H1 + timeFrame.PeriodicityValue - 1;
                case DatafeedHistoryPeriodicity.Day:
                    return ENUM_TIMEFRAMES.PERIOD_D1;
                case DatafeedHistoryPeriodicity.Week:
                    return ENUM_TIMEFRAMES.PERIOD_W1;
                case DatafeedHistoryPeriodicity.Month:
                case DatafeedHistoryPeriodicity.Quarter:
                case DatafeedHistoryPeriodicity.Year:
                    return ENUM_TIMEFRAMES.PERIOD_MN1;
                default:
                    throw new ArgumentOutOfRangeException("timeFrame");
            }
        }

        /// <summary>
        /// Parses by member name, case-sensitively, and null or unknown text gives Unknown. Numeric
        /// text such as "5" also succeeds and returns that value even when no member has it.
        /// </summary>
        public static Currencies GetAlroniaCurrency(string currency)
        {
            Currencies c;
            if (Enum.TryParse(currency, out c))
            {
                return c;
            }

            return Currencies.Unknown;
        }

        /// <summary>
        /// Starts from Unknown, so collateral and any unlisted calculation mode stay Unknown; the
        /// other modes are grouped into currency, future, CFD and stock.
        /// </summary>
        public InstrumentType GetAlroniaInstrumentType(SymbolInfo s)
        {
            var type = InstrumentType.Unknown;

            switch (s.Type)
            {
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_FOREX:
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_FOREX_NO_LEVERAGE:
                    type = InstrumentType.Currency;
                    break;
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_FUTURES:
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_EXCH_FUTURES:
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_EXCH_FUTURES_FORTS:
                    type = InstrumentType.Future;
                    break;
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_CFD:
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_CFDINDEX:
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_CFDLEVERAGE:
                    type = InstrumentType.CFD;
                    break;
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_EXCH_STOCKS:
                    type = InstrumentType.Stock;
                    break;
                case ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_SERV_COLLATERAL:
                    // unused
                    break;
            }

            return type;
        }

        #endregion

        /// <summary>
        /// Accepts any non-zero value except the two int extremes. The MinValue test must come
        /// first, because Math.Abs(int.MinValue) throws OverflowException and the &amp;&amp; stops
        /// before reaching it. Since the argument is an int, comparing its absolute value with
        /// Double.Epsilon amounts to a non-zero test.
        /// </summary>
        public static bool IsValidQuantityDivider(int quantityDivider)
        {
            return quantityDivider != Int32.MinValue && quantityDivider != Int32.MaxValue &&
                   Math.Abs(quantityDivider) > Double.Epsilon;
        }
    }
}
