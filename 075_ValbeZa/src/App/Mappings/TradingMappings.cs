/*
 * Converts between the platform's order model and xAPI codes: direction and type to a trade
 * operation code and back, expiration to time in force, server timestamps to DateTime, and chart
 * time frames to server period codes, with NormalizeTimeFrame reducing a frame to one the server
 * supports.
 */
using ValbeZa.Plugins;
using System;
using xAPI.Codes;

namespace App.Mappings
{
	internal static class TradingMappings
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TRADE_OPERATION_CODE GetTradeOperationCode(ITradingOrder order)
		{
			bool buy = order.OrderDirection == OrderDirection.Buy;
			switch (order.Type)
			{
				case OrderType.Limit:
					return buy ? TRADE_OPERATION_CODE.BUY_LIMIT : TRADE_OPERATION_CODE.SELL_LIMIT;
				case OrderType.Stop:
				// StopLimit is sent as a plain stop, and ToOrderType reads it back as Stop.
				case OrderType.StopLimit:
					return buy ? TRADE_OPERATION_CODE.BUY_STOP : TRADE_OPERATION_CODE.SELL_STOP;
				// Market and any other order type become an immediate buy or sell.
				default:
					return buy ? TRADE_OPERATION_CODE.BUY : TRADE_OPERATION_CODE.SELL;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static OrderDirection ToOrderDirection(long command)
		{
			// Even codes read as Buy and odd as Sell, e.g. 4 → Buy, 5 → Sell; negative odd values
			// give a remainder of -1 and so also Sell.
			return command % 2 == 0 ? OrderDirection.Buy : OrderDirection.Sell;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static OrderType ToOrderType(long command)
		{
			switch ((TRADE_OPERATION_CODE)command)
			{
				case TRADE_OPERATION_CODE.BUY_LIMIT:
				case TRADE_OPERATION_CODE.SELL_LIMIT:
					return OrderType.Limit;
				case TRADE_OPERATION_CODE.BUY_STOP:
				case TRADE_OPERATION_CODE.SELL_STOP:
					return OrderType.Stop;
				default:
					return OrderType.Market;
			}
		}

		/// <summary>
		/// A null, zero or negative expiration all count as none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TimeInForce ToTimeInForce(long? value)
		{
			// An expiration time makes the order good till that date; without one it stays until
			// cancelled.
			return value.GetValueOrDefault() > 0 ? TimeInForce.Gtd : TimeInForce.Gtc;
		}

		/// <summary>
		/// A timestamp of 1000 lands one second after the epoch; negative values fall before it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime ToDateTime(long timestamp, DatafeedHistoryRequest request = null)
		{
			// The server's times are milliseconds since 1970 (UTC).
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(timestamp);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PERIOD_CODE GetPeriodCode(ITimeFrame timeFrame)
		{
			switch (timeFrame.RootTimeFrame.Periodicity)
			{
				case DatafeedHistoryPeriodicity.Day:
					return PERIOD_CODE.PERIOD_D1;
				case DatafeedHistoryPeriodicity.Week:
					return PERIOD_CODE.PERIOD_W1;
				case DatafeedHistoryPeriodicity.Month:
					return PERIOD_CODE.PERIOD_MN1;
				default:
					// Intraday frames pass their minute count as the code, e.g. 300 seconds → 5;
					// anything under a minute becomes 1.
					return (PERIOD_CODE)Math.Max(1, timeFrame.GetSeconds() / 60);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ITimeFrame NormalizeTimeFrame(ITimeFrame timeFrame)
		{
			ITimeFrame root = timeFrame.RootTimeFrame;
			switch (root.Periodicity)
			{
				case DatafeedHistoryPeriodicity.Day:
				case DatafeedHistoryPeriodicity.Week:
				case DatafeedHistoryPeriodicity.Month:
					// Daily, weekly and monthly frames collapse to one unit, e.g. a 3-day frame
					// becomes 1 day.
					return root.Value == 1 ? root : new TimeFrame(root.Periodicity, 1);
				default:
					// The largest of the server's minute periods that the time frame's minutes are
					// a multiple of.
					long minutes = Math.Max(1, root.GetSeconds() / 60);
					long[] periods = { 240, 60, 30, 15, 5, 1 };
					// A period is always found because 1 divides every minute count; e.g. 90
					// minutes: 90 % 240 and 90 % 60 are nonzero, 90 % 30 == 0, giving 30.
					long period = Array.Find(periods, p => minutes % p == 0);
					// The root is kept only when it already is that exact minute frame; any other
					// intraday root is rebuilt as a minute frame.
					return root.Periodicity == DatafeedHistoryPeriodicity.Minute && root.Value == period ? root : new TimeFrame(DatafeedHistoryPeriodicity.Minute, (int)period);
			}
		}
	}
}
