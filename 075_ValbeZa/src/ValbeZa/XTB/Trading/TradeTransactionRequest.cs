using xAPI.Codes;
using xAPI.Commands;

namespace ValbeZa.XTB.Trading
{
    /// <summary>
    /// Request for placing or changing a trade, built on the xAPI trade transaction command.
    /// </summary>
    internal class TradeTransactionRequest : TradeTransactionCommand
    {
        /// <summary>
        /// Optional trade fields are nullable so callers can leave them unset.
        /// </summary>
        public static TradeTransactionRequest CreateTradeTransaction(
          TRADE_OPERATION_CODE operationCode,
          TRADE_TRANSACTION_TYPE transactionType,
          double? price,
          double? stopLoss,
          double? takeProfit,
          string symbol,
          double? volume,
          long? order,
          string customComment,
          long? expiration,
          bool prettyPrint)
        {
            return null;
        }

        public void SetPrice(double price)
        {
        }
    }
}
