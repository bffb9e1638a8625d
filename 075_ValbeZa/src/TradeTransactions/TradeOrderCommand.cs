/*
 * Declares a trade order command type, derived from the xAPI trade transaction command, with a
 * static factory that takes trade parameters and a price setter.
 */
using System.Runtime.CompilerServices;
using xAPI.Codes;

namespace TradeTransactions
{
	internal class TradeOrderCommand : xAPI.Commands.TradeTransactionCommand
	{
		/// <summary>
		/// NoInlining keeps calls to this method from being inlined into their callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TradeOrderCommand CreateTradeCommand(TRADE_OPERATION_CODE operationCode, TRADE_TRANSACTION_TYPE transactionType, double? price, double? stopLoss, double? takeProfit, string symbol, double? volume, long? order, string comment, long? expiration, bool prettyPrint)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPrice(double price)
		{
		}
	}
}
