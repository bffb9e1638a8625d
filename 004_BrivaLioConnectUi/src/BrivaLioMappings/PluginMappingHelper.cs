/*
 * Static helpers whose signatures take plugin-side values (instruments, orders, positions,
 * timestamps, currencies, time frames, history requests) and BrivaLio DTO values. Every method
 * ignores its arguments and returns a fixed result: null for reference types, 0 for doubles, and
 * the zero value for enums and DateTime. Callers therefore get no instrument, key, order,
 * position, context, request or bar store back and must handle null. The class keeps no state, so
 * the methods can be called in any order.
 */
using System;
using ValbeZa.Plugins;
using OrderTypes;
using OrderSides;
using TimeInForceCodes;
using OrderStatuses;
using OrderUpdates;
using App.CashTransferResponses;
using OptionTrading;
using Positions;
using OrderLegs;
using App.CashTransfers;
using EventsResponses;
using MarketDataRequests;
using System.Runtime.CompilerServices;
using ValbeZa.BrivaLio.DTOs;

namespace BrivaLioMappings
{
    internal static class PluginMappingHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetInstrumentKey(IInstrument instrument, IPlugin plugin)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Instrument FindInstrument(string ttInstrumentId, IPlugin plugin)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatTimestamp(DateTime dateTime)
        {
            // A null string concatenates as empty text, but calling any instance method on it
            // throws NullReferenceException.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ParseTimestamp(string ttDatetime)
        {
            // default(DateTime) is DateTime.MinValue with Kind Unspecified, so any parsed time
            // sorts before every real timestamp.
            return default(DateTime);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderType2 ToNativeOrderType(OrderType AgenaOrderType)
        {
            // The default of an enum is the numeric 0, which need not match a declared OrderType2
            // member.
            return default(OrderType2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderType FromNativeOrderType(OrderType2 ttOrderType)
        {
            return default(OrderType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderSide ToNativeDirection(OrderDirection direction)
        {
            return default(OrderSide);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderDirection FromNativeDirection(OrderSide operation)
        {
            // Every OrderSide input maps to the same zero-valued OrderDirection, so callers cannot
            // tell directions apart.
            return default(OrderDirection);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderState FromNativeOrderState(OrderStatus state)
        {
            return default(OrderState);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderSide ToNativePositionDirection(PositionType type)
        {
            return default(OrderSide);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeInForce2 ToNativeTimeInForce(TimeInForce timeInForce)
        {
            return default(TimeInForce2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeInForce FromNativeTimeInForce(TimeInForce2 timeInforce)
        {
            return default(TimeInForce);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PositionType ToPositionType(OrderSide ttOperation, double ttPosition)
        {
            // Neither the side nor the signed amount is read: a position of 10 and one of -10 both
            // give the zero-valued PositionType.
            return default(PositionType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderChangedEventArgs CreateOrderChangedArgs(OptionOrder changeOrderRequest, IPlugin plugin)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetOrderQuantity(ITradingOrder order, CashTransfer context)
        {
            // The result is always 0.0, so a later division by it yields Infinity or NaN for
            // doubles rather than throwing.
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RecoveredOrder RecoverOrder(OptionOrder changeOrderRequest, IPlugin plugin, 
            IAccount account, CashTransfer contextFromMessage = null)
        {
            return null;
        }

        /// <summary>
        /// Gives 0 for any instrument and account, and an amount multiplied by it becomes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetConversionRate(IInstrument instrument, IAccount account, CashTransfer context)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CashTransfer BuildOrderContext(CashTransferResponse request, OptionOrder changeOrderRequest)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Currencies ParseCurrency(string value)
        {
            // Any string, including null or empty, yields the zero-valued Currencies member
            // without throwing.
            return default(Currencies);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatCurrency(Currencies currency)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DatafeedPosition CreateDatafeedPosition(PositionRecord orderDetails, IPlugin plugin)
        {
            return null;
        }

        /// <summary>
        /// The withUpdateOrderState flag, true by default, does not change the null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderLeg CreateOrderResult(ITradingOrder order, IPlugin plugin, bool withUpdateOrderState = true)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderLeg CreateOrderResultByName(ITradingOrder order, IDatafeedManager datafeedManager, string newState)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TradingOrderState GetOrderState(ITradingOrder order, OrderUpdateResponse agenaOrderState, IDatafeed datafeed)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TradingOrderState GetOrderStateByName(ITradingOrder order, string orderState, IDatafeed datafeed)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetOrderPrice(OptionOrder positionUpdate)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CandleType ToCandleType(ITimeFrame candleType)
        {
            // Every time frame maps to the zero-valued CandleType, so distinct frames are not told
            // apart.
            return default(CandleType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MarketDataRequest CreateHistoryRequest(DatafeedHistoryRequest request, IPlugin plugin)
        {
            // The history request and the plugin are not read, and the result is null for every
            // input.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IBarStore GetBarStore(EventsResponse response, DatafeedHistoryRequest request)
        {
            return null;
        }
    }
}
