/*
 * Extends the trade transaction command with a static factory that takes the operation and
 * transaction type, optional prices, symbol, volume, order, comment, expiration and a print flag,
 * plus a volume setter.
 */
using xAPI.Codes;
using xAPI.Commands;
using xAPI.Records;

namespace TradeCommands
{
    class TradeTransactionHelper : TradeTransactionCommand
    {
        public static TradeTransactionHelper CreateTradeTransaction(TRADE_OPERATION_CODE operationCode, TRADE_TRANSACTION_TYPE transactionType, double? price, double? stopLoss, double? takeProfit, string symbol, double? volume, long? order, string customComment, long? expiration, bool prettyPrint)
        {
            return null;
        }

        public void SetVolume(double volume)
        {
        }
    }
}
