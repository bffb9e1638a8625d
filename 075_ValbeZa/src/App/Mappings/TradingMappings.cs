using ValbeZa.Plugins;
using System;
using xAPI.Codes;

namespace App.Mappings
{
	/// <summary>
	/// Converts between platform trading types and xAPI codes.
	/// </summary>
	internal static class TradingMappings
	{
		/// <summary>
		/// Picks the xAPI trade operation code for the given platform order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TRADE_OPERATION_CODE GetTradeOperationCode(ITradingOrder order)
		{
			return default(TRADE_OPERATION_CODE);
		}

		/// <summary>
		/// Maps an xAPI command number back to a platform order direction.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static OrderDirection ToOrderDirection(long command)
		{
			return default(OrderDirection);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static OrderType ToOrderType(long command)
		{
			return default(OrderType);
		}

		/// <summary>
		/// The value is nullable, so a missing time in force must still map to a result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TimeInForce ToTimeInForce(long? value)
		{
			return default(TimeInForce);
		}

		/// <summary>
		/// The history request is optional and may be null when no request is in context.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime ToDateTime(long timestamp, DatafeedHistoryRequest request = null)
		{
			return default(DateTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PERIOD_CODE GetPeriodCode(ITimeFrame timeFrame)
		{
			return default(PERIOD_CODE);
		}

		/// <summary>
		/// Returns a time frame that GetPeriodCode can map to a period code.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ITimeFrame NormalizeTimeFrame(ITimeFrame timeFrame)
		{
			return default(ITimeFrame);
		}
	}
}
