/*
 * Makes the base calculator produce Trade objects, each created fresh and tied to the calculator's
 * Manager.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class PositionCalculator4Trades : PositionCalculator<Trade>
    {
        public PositionCalculator4Trades(ITradingManager manager) : base(manager)
        {
        }

        protected override Trade CreatePositionInstanse()
        {
            return new Trade(Manager);
        }
    }
}
