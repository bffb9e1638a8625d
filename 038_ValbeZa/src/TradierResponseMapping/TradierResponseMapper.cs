/*
 * Converts Tradier data into the application's datafeed types. Raw JSON becomes response objects,
 * position and account DTOs become positions and accounts, and orders become recovered orders.
 * Tradier strings for dates, time in force, order state, direction and type become values the
 * application uses. Each mapping method throws ArgumentNullException on null input. MapPosition
 * and MapPositions instead return null when the conversion itself throws. All members are static
 * and share no state.
 */
using ValbeZa.Plugins;
using ValbeZa.Tradier;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Entities;
using ValbeZa.Tradier.Helpers;
using InstrumentCaching;
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Helper;

namespace TradierResponseMapping
{
    class TradierResponseMapper
    {
        public static T ParseResponse<T>(RawResponse source) where T : ApiResponse, new()
        {
            return source.ReadAs<T>();
        }


        /// <summary>
        /// Wraps the given JSON in a RawResponse marked 200 OK and hands it to the request's own
        /// ParseResponse. JSON obtained any other way thus goes through the same parsing that
        /// request defines.
        /// </summary>
        public static T SendRequest<T>(IApiRequest<T> source, string json) where T : ApiResponse, new()
        {
            var raw = new RawResponse
            {
                Json = json,
                StatusCode = System.Net.HttpStatusCode.OK
            };

            return source.ParseResponse(raw);
        }




        public static DatafeedPosition MapPosition(string account, PositionDTO source, InstrumentRegistry instruments)
        {
            if (source == null)
                throw new ArgumentNullException("source", "Conversion impossible because source PositionDTO is null");

            try
            {
                // The int cast truncates the quantity, so 2.7 becomes 2. The entry price is
                // cost_basis / quantity, for example 1500 / 10 = 150. With quantity 0 and cost
                // basis 0 the division is NaN, so the price becomes 0. A nonzero cost basis over
                // quantity 0 gives infinity, which the NaN test does not catch.
                return new DatafeedPosition()
                {
                    Symbol = source.symbol,
                    Quantity = (int)source.quantity,
                    AccountKey = account,
                    Details = "",
                    Currency = Currency.USDollar,
                    WeightedAverageEntryPrice = (!Double.IsNaN(source.cost_basis / source.quantity)) ? source.cost_basis / source.quantity : 0,
                    cost_basis = (!Double.IsNaN(source.cost_basis)) ? source.cost_basis : 0,
                    date_acquired = source.date_acquired
                };
            }
            catch (System.Exception)
            {
                // Any exception while building the position yields null rather than propagating,
                // so callers must check the result for null.
                return null;
            }       
        }

        public static List<DatafeedPosition> MapPositions(string account, AccountDTO source, InstrumentRegistry instruments)
        {
            if (source == null)
                throw new ArgumentNullException("source", "Conversion impossible because source AccountDTO is null");

            try
            {
                // Select is lazy. ToList forces it inside the try, so an exception from
                // createpositions or from the lambda is caught here and becomes a null result.
                return System.Linq.Enumerable.ToList(Enumerable.Select(source.createpositions(), (DatafeedPosition datafeedPosition) => 
                 {
                    // Every position gets the caller's account key, replacing whatever key
                    // createpositions gave it.
                    datafeedPosition.AccountKey = account;
                    return datafeedPosition;
                 }));
            }
            catch(System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Type and name both take the classification, and sweep takes the total cash.
        /// cash_available and option_buying_power both carry the option buying power, and
        /// day_trades_left takes the day-trading buying power.
        /// </summary>
        public static DatafeedAccount MapAccount(AccountDTO source)
        {
            if (source == null)
                throw new ArgumentNullException("source", "Conversion impossible because source AccountDTO is null");

            // Margin values are 0 if margin is missing from the reply. The casts to
            // decimal throw OverflowException for NaN or infinite values.
            return new DatafeedAccount()
            {
                key = source.account_number,
                type = source.classification,
                name = source.classification,
                cash_available = (decimal)(source.margin?.option_buying_power ?? 0),
                sweep = (decimal)source.total_cash,
                total_equity = (decimal)source.total_equity,
                day_trades_left = (decimal)(source.margin?.day_trading_buying_power ?? 0),
                option_buying_power = (decimal)(source.margin?.option_buying_power ?? 0)
            };
        }

        /// <summary>
        /// Most fields are copied as they are. The account is exposed through a delegate that reads
        /// order.Account only when it is invoked, so it reflects the order's account at that later
        /// moment.
        /// </summary>
        public static RecoveredOrder MapRecoveredOrder(TOrder order, InstrumentRegistry instruments)
        {
            if (order == null)
                throw new ArgumentNullException("order", "Conversion impossible because source TOrder is null");

            return new RecoveredOrder()
            {
                VolumeFilled = order.VolumeFilled,
                Volume = order.Volume,
                State = order.State,
                andGetImplementation = () => order.Account,
                Symbol = order.SymbolCode,
                TIF = order.TIF,
                Direction = order.Direction,
                TIFexpiration = order.TIFexpiration,
                Type = order.Type,
                TransactionTime = order.TransactionDate,
                OrderState = order.OrderState
            };
        }

        /// <summary>
        /// Custom parse function for Tradier date string format
        /// </summary>
        /// <param name="s">datetime string Eg. '2017-08-02T12:00:00.000Z' or '2017-08-02'</param>
        /// <returns>Datetime parsed from string </returns>
        public static DateTime ParseDateTime(string s)
        {
            // A trailing Z is removed together with any fractional seconds before it, such as
            // .000Z or .123Z.
            s = System.Text.RegularExpressions.Regex.Replace(s, @"(\.\d+)?Z$", "");  // remove 'Z' or '.fffZ'

            // After stripping, "2017-08-02" is 10 characters and "2017-08-02T12:00:00" is 19. Any
            // other length returns the default DateTime, 0001-01-01 00:00:00.
            if ((s.Length < 10) || (s.Length > 19))
            {
                return new DateTime();
            }

            // "2017-08-02T12:00:00" splits into 6 parts and "2017-08-02" into 3. Fewer than 3 or
            // more than 6 parts return the default DateTime.
            string[] subStr = s.Split(new char[] { '-', 'T', ':' });

            if ((subStr.Length < 3) || (subStr.Length > 6))
            {
                return new DateTime();
            }

            int[] dtIntArr = new int[subStr.Length];
            for (int i = 0; i < subStr.Length; i++)
            {
                // TryParse writes 0 when a part does not parse. A month or day of 0 then makes the
                // DateTime constructor below throw ArgumentOutOfRangeException.
                int.TryParse(subStr[i], out dtIntArr[i]);
            }

            // Pads with zeros to six parts, so "2017-08-02" becomes midnight. The result has
            // DateTimeKind.Unspecified even when a Z was stripped.
            Array.Resize<int>(ref dtIntArr, 6);

            return new DateTime(dtIntArr[0], dtIntArr[1], dtIntArr[2], dtIntArr[3], dtIntArr[4], dtIntArr[5]);
        }

        #region conversion
        /// <summary>
        /// Matching ignores case. The "pre" and "post" session values map to GOOD_TILL_CANCEL, the
        /// same as "gtc". Null, empty and unlisted values give UNKNOWN.
        /// </summary>
        static TimeInForce ParseTimeInForce(string timeInForce)
        {
            if(String.IsNullOrEmpty(timeInForce))
            {
                return TimeInForce.UNKNOWN;
            }

            switch (timeInForce.ToLower())
            {
                case "day":
                    return TimeInForce.DAY;
                case "gtc":
                    return TimeInForce.GOOD_TILL_CANCEL;
                case "pre":
                    return TimeInForce.GOOD_TILL_CANCEL;
                case "post":
                    return TimeInForce.GOOD_TILL_CANCEL;
                default:
                    return TimeInForce.UNKNOWN;   
            }
        }

        /// <summary>
        /// Matching is case-sensitive, so "Filled" gives Unknown, as does any status not listed.
        /// </summary>
        public static OrderState ParseOrderState(string Status)
        {
            if (String.IsNullOrEmpty(Status))
                return OrderState.Unknown;

            switch (Status)
            {
                case "new":
                    return OrderState.PendingSubmit;

                case "partial":
                    return OrderState.PartFilled;

                case "filled":
                    return OrderState.Filled;

                case "canceled":
                    return OrderState.Cancelled;

                case "expired":
                    return OrderState.Expired;

                case "rejected":
                    return OrderState.Rejected;

                default:
                    return OrderState.Unknown;
            }
        }


        /// <summary>
        /// Only exact lower-case "buy" and "sell" are recognised. Every other value gives Unknown.
        /// </summary>
        public static OrderDirection ParseOrderDirection(string Direction)
        {
            if (String.IsNullOrEmpty(Direction))
                return OrderDirection.Unknown;

            switch (Direction)
            {
                case "buy":
                    return OrderDirection.Buy;

                case "sell":
                    return OrderDirection.Sell;

                default:
                    return OrderDirection.Unknown;
            }
        }


        /// <summary>
        /// "buy" and "sell" map to Market, the same as "market". Matching is case-sensitive.
        /// </summary>
        public static OrderType ParseOrderType(string Type)
        {
            if (String.IsNullOrEmpty(Type))
                return OrderType.Unknown;

            switch (Type)
            {
                case "buy":
                    return OrderType.Market;

                case "sell":
                    return OrderType.Market;

                case "market":
                    return OrderType.Market;
                case "limit":
                    return OrderType.Limit;
                case "stop":
                    return OrderType.Stop;
                case "stop_limit":
                    return OrderType.StopLimit;
                default:
                    return OrderType.Unknown;
            }

        }
        #endregion
    }
}
