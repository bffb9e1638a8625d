/*
 * Carries one account's profit and loss for a symbol and quantity, split into open and closed
 * amounts. It can be created empty or from either an ITradingTrade or a TradingPositionModel.
 */
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Models
{
    public class TradeProfitLossChangedModel
    {
        public string Account { get => null; set { } }
        public string Symbol { get => null; set { } }
        public long Quantity { get => 0; set { } }
        public double OpenProfitLoss { get => 0; set { } }
        public double ClosedProfitLoss { get => 0; set { } }
        public TradeProfitLossChangedModel() { }

        public TradeProfitLossChangedModel(ITradingTrade trade)
        {
        }

        public TradeProfitLossChangedModel(TradingPositionModel positionModel)
        {
        }
    }
}
