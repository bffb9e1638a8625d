/*
 * Builds a trade transaction command whose arguments hold one tradeTransInfo JSON object
 * describing the order. The static factory creates that object from the caller's values. The price
 * setter later overwrites only that object's price field, so it relies on the factory having run
 * first.
 */
using xAPI.Codes;
using Newtonsoft.Json.Linq;
using xAPI.Commands;

namespace ValbeZa.XTB.Trading
{
    internal class TradeTransactionRequest : TradeTransactionCommand
    {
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
            var request = new TradeTransactionRequest();
            // Enum codes are cast to int so the JSON holds their numbers; a null price, stop loss,
            // take profit, volume, order or expiration is written as 0.
            request.Arguments["tradeTransInfo"] = new JObject
            {
                ["cmd"] = (int)operationCode,
                ["type"] = (int)transactionType,
                ["price"] = price ?? 0,
                ["sl"] = stopLoss ?? 0,
                ["tp"] = takeProfit ?? 0,
                ["symbol"] = symbol,
                ["volume"] = volume ?? 0,
                ["order"] = order ?? 0,
                ["customComment"] = customComment,
                ["expiration"] = expiration ?? 0,
            };
            return request;
        }

        public void SetPrice(double price)
        {
            Arguments["tradeTransInfo"]["price"] = price;
        }
    }
}
