/*
 * Defines a trade transaction command with a static factory that takes the operation, transaction
 * type, price levels, symbol, volume, order, comment and expiration, plus an instance price
 * setter.
 */
using System.Runtime.CompilerServices;
using xAPI.Codes;
using xAPI.Commands;

namespace TradeCommands
{
	internal class TradeRequest : TradeTransactionCommand
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this method into its callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TradeRequest CreateRequest(TRADE_OPERATION_CODE operationCode, TRADE_TRANSACTION_TYPE transactionType, double? price, double? stopLoss, double? takeProfit, string symbol, double? volume, long? order, string comment, long? expiration, bool prettyPrint)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPrice(double price)
		{
		}
	}
}
