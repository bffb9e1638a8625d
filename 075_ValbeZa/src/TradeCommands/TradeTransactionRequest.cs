/*
 * Adds to TradeTransactionCommand a static Create taking operation, type, prices, symbol, volume,
 * order, comment, expiration and a flag, plus SetAmount.
 */
using System.Runtime.CompilerServices;
using xAPI.Commands;
using xAPI.Codes;

namespace TradeCommands
{
	internal class TradeTransactionRequest : TradeTransactionCommand
	{
		/// <summary>
		/// NoInlining makes the JIT keep each method as a real call rather than copying it into
		/// callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TradeTransactionRequest Create(TRADE_OPERATION_CODE operationCode, TRADE_TRANSACTION_TYPE transactionType, double? price, double? stopLoss, double? takeProfit, string symbol, double? volume, long? order, string customComment, long? expiration, bool flag)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAmount(double amount)
		{
		}
	}
}
