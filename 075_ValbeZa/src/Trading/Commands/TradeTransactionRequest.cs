/*
 * Defines a trade transaction request built on TradeTransactionCommand, with a static factory
 * taking operation, transaction type, prices, symbol, volume, order, comment, expiration and
 * formatting flag, plus a price setter.
 */
using System.Runtime.CompilerServices;
using xAPI.Commands;
using xAPI.Codes;
namespace Trading.Commands
{
    internal class TradeTransactionRequest : TradeTransactionCommand
    {
        /// <summary>
        /// NoInlining stops the JIT from merging this method into its callers, so it always keeps
        /// its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TradeTransactionRequest Create(TRADE_OPERATION_CODE operationCode, TRADE_TRANSACTION_TYPE transactionType, double? price, double? stopLoss, double? takeProfit, string symbol, double? volume, long? order, string customComment, long? expiration, bool prettyPrint)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPrice(double price)
        {
        }
    }
}
